// The host's part of the scenes: in place of Unity's scene files, each builder makes in code the objects its scene
// holds, named after the fields that point at them. Sprites, clips and materials are blank placeholders with names.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Host.scenes["SplashScreen"] = () => Add<SplashScreen>("SplashScreen");
		Host.scenes["MainMenu"] = MainMenu;
	}

	static void MainMenu()
	{
		var scriptObject = Obj("MainMenuScript");
		var camera = scriptObject.AddComponent<Camera>();
		var mainMenu = scriptObject.AddComponent<MainMenuScript>();
		var click = Add<AudioSource>("audionSource");
		var mainMenuUI = Obj("MM_UI");
		var missionUI = Obj("MissionSelection_UI", active: false);
		var levelUI = Obj("LS_UI", active: false);
		var rankSprite = Sprites("rankSprite", 5);

		mainMenu.mainMenu_Camera = camera;
		mainMenu.missionSelection_UI = missionUI;
		mainMenu.MM_UI = mainMenuUI;
		mainMenu.ExitDialogue = Obj("ExitDialogue");
		mainMenu.removeads_Button = Obj("removeads_Button", mainMenuUI);
		mainMenu.audionSource = click;
		mainMenu.googlePlugin = Add<GooglePlugin>("GooglePlugin");

		var mission = missionUI.AddComponent<MissionSelectionScript>();
		mission.mainMenu_UI = mainMenuUI;
		mission.missionSelection_UI = missionUI;
		mission.levelSelection_UI = levelUI;
		mission.rankSprite = rankSprite;
		mission.rankImage = Add<Image>("rankImage", missionUI);
		mission.totalCash = Add<Text>("totalCash", missionUI);
		mission.audionSource = click;

		var level = levelUI.AddComponent<LevelSelectionScript>();
		level.mainMenu_Camera = camera;
		level.LS_UI = levelUI;
		level.MissionSelection_UI = missionUI;
		level.totalCash = Add<Text>("totalCash", levelUI);
		level.lockedDialog = Obj("lockedDialog", levelUI);
		level.lockImage = Obj("lockImage", levelUI);
		level.forest_level_images = Sprites("forest_level_image", 4);
		level.desert_level_images = Sprites("desert_level_image", 4);
		level.snow_level_images = Sprites("snow_level_image", 4);
		level.audionSource = click;
		level.Loading = Obj("Loading", levelUI, false);
		level.loadingDots = Objs("loadingDot", 5, level.Loading, false);
		level.rankSprite = rankSprite;
		level.rankImage = Add<Image>("rankImage", levelUI);
		level.mainMenuScript = mainMenu;
		level.forestMission = Obj("forestMission", levelUI);
		level.desertMission = Obj("desertMission", levelUI);
		level.snowMission = Obj("snowMission", levelUI);
		level.currentLevelImage = Add<Image>("currentLevelImage", levelUI);

		Add<IApPurchaseHandler>("IApPurchaseHandler");
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		if (parent != null)
			o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	static GameObject[] Objs(string name, int count, GameObject parent = null, bool active = true)
	{
		return Enumerable.Range(1, count).Select(i => Obj(name + i, parent, active)).ToArray();
	}

	static Sprite[] Sprites(string name, int count)
	{
		return Enumerable.Range(1, count).Select(i => new Sprite { name = name + i }).ToArray();
	}
}
