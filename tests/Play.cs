using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps static state (GameConstants, PlayerPrefs, the open scene), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does, on a first run, and drives it with the example's commands.</summary>
static class Play
{
	public static StringWriter output;

	public static void Open(string scene, Action before = null)
	{
		PlayerPrefs.DeleteAll();
		GameConstants.isGameOver = GameConstants.isGamePause = GameConstants.isLevelComplete = GameConstants.isTimeUp = false;
		GameConstants.totalMedalCollected = 0;
		GameConstants.LevelNo = 1;
		GameConstants.goToHome = true;
		Time.timeScale = 1f;
		Host.quit = false;
		before?.Invoke();
		output = new StringWriter();
		Console.SetOut(output);
		Scenes.Register();
		Host.Load(scene);
	}

	public static void Do(params string[] commands)
	{
		foreach (var command in commands)
			Program.Do(command);
	}

	public static GameObject Find(string name) => GameObject.Find(name);

	public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	public static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;

	public static bool Logged(string text) => output.ToString().Contains(text);
}
