// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the types and
// members that the game's scripts, the other stand-ins and the example call, with the Unity behaviour their jobs
// rest on. The player loop that runs them is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj, float t = 0f)
		{
			Host.destroys.Add((Host.now + t, obj));
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public GameObject gameObject => this;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this, name = name };
			components.Add(component);
			if (component is MonoBehaviour script && !Host.building && activeInHierarchy)
				script.Wake();
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		/// <summary>Finds an active object by name, as Unity does.</summary>
		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		/// <summary>Objects that become active wake: Awake the first time, then OnEnable.</summary>
		public void SetActive(bool value)
		{
			var before = Host.objects.Where(o => o.activeInHierarchy).ToList();
			activeSelf = value;
			if (!Host.building)
				foreach (var o in Host.objects.ToList())
					if (o.activeInHierarchy && !before.Contains(o))
						o.Wake();
		}

		internal void Wake()
		{
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				script.Wake();
		}

		/// <summary>Calls the named method, public or not, on each script of the object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				received |= script.Call(methodName, value);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		public Transform parent;

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			eulerAngles = new Vector3((eulerAngles.x + xAngle) % 360f, (eulerAngles.y + yAngle) % 360f, (eulerAngles.z + zAngle) % 360f);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		bool awake;

		internal void Wake()
		{
			if (!awake)
			{
				awake = true;
				Call("Awake");
				Host.starting.Add(this);
			}
			if (enabled)
				Call("OnEnable");
		}

		/// <summary>Calls a method of the script by name, as Unity's messages do; an exception is logged, not thrown.</summary>
		internal bool Call(string method, object arg = null)
		{
			var info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null)
				return false;
			try
			{
				info.Invoke(this, info.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (Exception e)
			{
				Host.LogException(e.InnerException ?? e);
			}
			return true;
		}

		public void StartCoroutine(IEnumerator routine) => Host.Step(routine);

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Invoke { owner = this, method = methodName, at = Host.now + time, repeat = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			Host.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
	}

	public class Camera : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string name, float value) => floats[name] = value;

		public float GetFloat(string name) => floats.TryGetValue(name, out var value) ? value : 0f;
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	/// <summary>Plays nothing: logs what it plays.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;

		public void Play() => Debug.Log("Sound " + name + (clip != null ? ": " + clip.name : ""));
	}

	/// <summary>Animates nothing: logs the parameters it is given.</summary>
	public class Animator : Behaviour
	{
		public void SetBool(string name, bool value) => Debug.Log(this.name + " Animator " + name + " = " + value);
	}

	public class Animation : Behaviour
	{
		public void Play()
		{
		}

		public void Stop()
		{
		}
	}

	public class ParticleSystem : Component
	{
		public void Play()
		{
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		/// <summary>A key the host presses is down for one frame.</summary>
		public static bool GetKeyDown(KeyCode key) => Host.key == key;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
		public static float timeSinceLevelLoad => (float)Host.now;
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation
	{
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class Application
	{
		/// <summary>Writes PlayerPrefs and ends the host's loop after the frame; the process goes on.</summary>
		public static void Quit()
		{
			PlayerPrefs.Save();
			Host.quit = true;
		}

		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	/// <summary>Immediate-mode GUI as text: labels and buttons print; a button answers true when the host pressed its caption.</summary>
	public static class GUILayout
	{
		internal static string pressed;

		public static void Label(string text) => Console.WriteLine("Label: " + text);

		public static bool Button(string text)
		{
			Console.WriteLine("Button: " + text);
			return text == pressed;
		}

		public static void BeginHorizontal()
		{
		}

		public static void EndHorizontal()
		{
		}
	}

	/// <summary>Kept in a file beside the program, which Save and Application.Quit write and the first use reads.</summary>
	public static class PlayerPrefs
	{
		static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, object>();
					if (File.Exists(path))
						foreach (var line in File.ReadAllLines(path).Select(l => l.Split('\t')))
							prefs[line[1]] = line[0] == "int" ? int.Parse(line[2]) : line[2];
				}
				return prefs;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;

		public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;

		public static bool HasKey(string key) => Prefs.ContainsKey(key);

		public static void SetInt(string key, int value) => Prefs[key] = value;

		public static void SetString(string key, string value) => Prefs[key] = value;

		public static void DeleteAll() => Prefs.Clear();

		public static void Save() => File.WriteAllLines(path, Prefs.Select(p => (p.Value is int ? "int" : "string") + "\t" + p.Key + "\t" + p.Value));
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1f;

		public Sprite sprite;

		/// <summary>Kept between 0 and 1, as Unity does.</summary>
		public float fillAmount
		{
			get => fill;
			set => fill = Math.Clamp(value, 0f, 1f);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Loads at the end of the frame the scene that the host registered under the name.</summary>
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Host.pending = sceneName;

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			LoadScene(sceneName);
			return new AsyncOperation();
		}
	}
}
