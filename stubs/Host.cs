// Stand-in for the Unity player loop, the host's side of the engine and not Unity's API: the example registers
// each scene's builder here, loads the first scene and runs the game in frames of 0.02 s of game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		const float step = 0.02f;
		const double epsilon = 1e-4;

		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static bool quit;

		internal static bool building;
		internal static double now;
		internal static KeyCode? key;
		internal static string pending;
		internal static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
		internal static readonly List<(double at, IEnumerator routine)> routines = new List<(double, IEnumerator)>();
		internal static readonly List<Invoke> invokes = new List<Invoke>();
		internal static readonly List<(double at, Object obj)> destroys = new List<(double, Object)>();

		internal class Invoke
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
			public float repeat;
		}

		/// <summary>The open scene's objects go, and the registered builder makes the new ones, which then wake and start.</summary>
		public static void Load(string scene)
		{
			if (!scenes.TryGetValue(scene, out var build))
			{
				Debug.LogError("Scene '" + scene + "' couldn't be loaded: the host registered no such scene");
				return;
			}
			objects.Clear();
			starting.Clear();
			routines.Clear();
			invokes.Clear();
			destroys.Clear();
			now = 0;
			RenderSettings.skybox = null;
			Debug.Log("Scene " + scene);
			building = true;
			build();
			building = false;
			foreach (var o in objects.Where(o => o.activeInHierarchy).ToList())
				if (o.activeInHierarchy)
					o.Wake();
			StartScripts();
		}

		/// <summary>Runs the game for a span of game time.</summary>
		public static void Run(float seconds)
		{
			for (int frames = (int)Math.Round(seconds / step); frames > 0 && !quit; frames--)
				Frame();
		}

		/// <summary>One frame: Start, FixedUpdate, Update, due coroutines and invokes, delayed Destroy, a pending load.</summary>
		public static void Frame()
		{
			Time.deltaTime = step * Time.timeScale;
			StartScripts();
			if (Time.timeScale > 0)
				Each("FixedUpdate");
			Each("Update");
			now += Time.deltaTime;
			foreach (var r in routines.ToList())
				if (r.at <= now + epsilon)
				{
					routines.Remove(r);
					Step(r.routine);
				}
			foreach (var i in invokes.ToList())
				if (i.at <= now + epsilon && invokes.Contains(i))
				{
					i.at += i.repeat;
					i.owner.Call(i.method);
				}
			foreach (var d in destroys.ToList())
				if (d.at <= now + epsilon)
				{
					destroys.Remove(d);
					objects.Remove(d.obj as GameObject);
				}
			if (pending != null)
			{
				var scene = pending;
				pending = null;
				Load(scene);
			}
		}

		/// <summary>A key pressed: down for one frame.</summary>
		public static void Press(KeyCode pressedKey)
		{
			key = pressedKey;
			Frame();
			key = null;
		}

		/// <summary>Draws the screen: each OnGUI runs; a button whose caption was pressed answers true.</summary>
		public static void Draw(string pressedCaption)
		{
			GUILayout.pressed = pressedCaption;
			Each("OnGUI");
			GUILayout.pressed = null;
		}

		static void StartScripts()
		{
			while (starting.Count > 0)
			{
				var script = starting[0];
				starting.RemoveAt(0);
				script.Call("Start");
			}
		}

		internal static void Step(IEnumerator routine)
		{
			try
			{
				if (routine.MoveNext())
					routines.Add((now + ((routine.Current as WaitForSeconds)?.seconds ?? 0f), routine));
			}
			catch (Exception e)
			{
				LogException(e);
			}
		}

		internal static void LogException(Exception e) => Debug.LogError(e.GetType().Name + ": " + e.Message);

		static void Each(string method)
		{
			foreach (var o in objects.ToList())
				if (o.activeInHierarchy)
					foreach (var script in o.components.OfType<MonoBehaviour>().ToList())
						if (script.enabled && !starting.Contains(script))
							script.Call(method);
		}
	}
}
