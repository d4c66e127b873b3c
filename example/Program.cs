// The host's part: registers the scenes that Scenes.cs builds, loads the first one (SplashScreen, or the one named
// by the first argument) and feeds the game what a player does, one command a line from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Host.Load(args.Length > 0 ? args[0] : "SplashScreen");
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Do(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("Not understood: " + line + " (" + e.Message + ")");
			}
		}
		if (!Host.quit)
			Application.Quit();
	}

	/// <summary>One command: wait S, click OBJECT METHOD [ARG], key KEY, touch OBJECT MESSAGE OTHER, press CAPTION, look, quit.</summary>
	public static void Do(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words[0])
		{
			case "wait":
				Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				return;
			case "look":
				Look();
				return;
			case "key":
				Host.Press(Enum.Parse<KeyCode>(words[1]));
				return;
			case "click":
				object arg = words.Length < 4 ? null : int.TryParse(words[3], out var number) ? number : words[3];
				Find(words[1]).SendMessage(words[2], arg);
				break;
			case "touch":
				var other = Find(words[3]);
				Find(words[1]).SendMessage(words[2], words[2].StartsWith("OnCollision") ? new Collision { gameObject = other } : other.GetComponent<Collider>());
				break;
			case "press":
				Host.Draw(line.Trim().Substring(5).Trim());
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				throw new ArgumentException("no such command");
		}
		Host.Frame();
	}

	static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

	/// <summary>Each active object, below its parent, with its position, rotation, text, image and switched-off parts; then the OnGUI screen.</summary>
	static void Look()
	{
		Show(null, 0);
		if (RenderSettings.skybox != null)
			Console.WriteLine("skybox " + RenderSettings.skybox.name + " _Rotation " + RenderSettings.skybox.GetFloat("_Rotation").ToString("F2"));
		Host.Draw(null);
	}

	static void Show(Transform parent, int depth)
	{
		foreach (var o in Host.objects.Where(o => o.activeSelf && o.transform.parent == parent))
		{
			var line = new string(' ', 2 * depth) + o.name;
			if (!Zero(o.transform.position))
				line += " at " + o.transform.position;
			if (!Zero(o.transform.eulerAngles))
				line += " turned " + o.transform.eulerAngles;
			var text = o.GetComponent<Text>();
			if (text != null)
				line += " \"" + text.text + "\"";
			var image = o.GetComponent<Image>();
			if (image != null)
				line += " image " + (image.sprite?.name ?? "none") + (image.fillAmount < 1f ? " fill " + image.fillAmount.ToString("F2") : "");
			foreach (var off in o.GetComponents<Behaviour>().Where(b => !b.enabled))
				line += " (" + off.GetType().Name + " off)";
			Console.WriteLine(line);
			Show(o.transform, depth + 1);
		}
	}

	static bool Zero(Vector3 v) => v.x == 0f && v.y == 0f && v.z == 0f;
}
