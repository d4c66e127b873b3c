// The host's part of the scenes: in place of Unity's scene files, each builder makes in code the objects its scene
// holds, named after the fields that point at them. Sprites, clips and materials are blank placeholders with names.
using System.Linq;
using Opsive.ThirdPersonController;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Program calls this before the first Host.Load, which looks each builder up by these keys; a
	/// name not registered here only logs an error. The splash screen needs no wiring, so its
	/// builder is one object carrying the SplashScreen script.
	/// </summary>
	public static void Register()
	{
		Host.scenes["SplashScreen"] = () => Add<SplashScreen>("SplashScreen");
		Host.scenes["MainMenu"] = MainMenu;
		Host.scenes["GamePlay"] = GamePlay;
		Host.scenes["Sample"] = Sample;
	}

	/// <summary>
	/// Host.building is true while a builder runs, so AddComponent and SetActive wake no script
	/// here. Host.Load wakes the active objects only after the builder returns, so every field
	/// below is set before any Awake, whatever order the lines are in.
	/// </summary>
	static void MainMenu()
	{
		var scriptObject = Obj("MainMenuScript");
		// The camera sits on the script's own object, and each menu script is handed this same
		// component.
		var camera = scriptObject.AddComponent<Camera>();
		var mainMenu = scriptObject.AddComponent<MainMenuScript>();
		// The one AudioSource is shared as the click sound by all three menu scripts.
		var click = Add<AudioSource>("audionSource");
		var mainMenuUI = Obj("MM_UI");
		// These two panels start switched off, so Load does not wake their scripts. They get
		// Awake, then OnEnable, when a later SetActive(true) outside a build makes them active.
		var missionUI = Obj("MissionSelection_UI", active: false);
		var levelUI = Obj("LS_UI", active: false);
		// rankSprite1 to rankSprite5, one array shared by the mission and level scripts.
		var rankSprite = Sprites("rankSprite", 5);

		mainMenu.mainMenu_Camera = camera;
		mainMenu.missionSelection_UI = missionUI;
		mainMenu.MM_UI = mainMenuUI;
		mainMenu.ExitDialogue = Obj("ExitDialogue");
		mainMenu.removeads_Button = Obj("removeads_Button", mainMenuUI);
		mainMenu.audionSource = click;
		mainMenu.googlePlugin = Add<GooglePlugin>("GooglePlugin");

		var mission = missionUI.AddComponent<MissionSelectionScript>();
		mission.mainMenu_Camera = camera;
		mission.mainMenu_UI = mainMenuUI;
		mission.missionSelection_UI = missionUI;
		mission.levelSelection_UI = levelUI;
		mission.rankSprite = rankSprite;
		// Both panels get a child named rankImage and one named totalCash. GameObject.Find returns
		// the first active match in creation order, so a command naming one reaches whichever
		// panel is on.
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
		// Loading and its dots loadingDot1 to loadingDot5 start off, nested under the level panel.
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

	/// <summary>
	/// Load sets the skybox to null before each build, so only this scene has one. Look prints its
	/// name and _Rotation, which reads 0 until a script calls SetFloat.
	/// </summary>
	static void GamePlay()
	{
		RenderSettings.skybox = new Material { name = "Default-Skybox" };
		var click = Add<AudioSource>("button");
		var gamePlay = Add<GamePlayScript>("GamePlayScript");
		var gameOver = Add<GameOverScript>("GameOverScript");
		var timer = Add<TimeCounterGame>("TimeCounterGame");
		var player = Obj("tps_Player");
		var tps = player.AddComponent<TPS>();
		player.AddComponent<RigidbodyCharacterController>();
		player.AddComponent<AnimatorMonitor>();
		player.AddComponent<Animator>();
		// The collider lives on PlayerCollider, a child of PlayerBody under tps_Player, and that
		// object carries the Player tag. A touch command naming PlayerCollider passes this
		// collider as the other party.
		Add<Collider>("PlayerCollider", Obj("PlayerBody", player)).gameObject.tag = "Player";
		var tpsCamera = Obj("tpsCamera");
		var tpsUI = Obj("TPS_UI");
		var gamePlayUI = Obj("GamePlay_UI");
		var pauseButton = Obj("pauseButton", gamePlayUI);
		var hintButton = Obj("hintButton", gamePlayUI);
		var gameOverDialog = Obj("gameOver_Dialog");
		var googlePlugin = Add<GooglePlugin>("GooglePlugin");

		// levelObjective1 to levelObjective10 start off, as children of the GamePlayScript object.
		gamePlay.levelObjectivesArray = Objs("levelObjective", 10, gamePlay.gameObject, false);
		gamePlay.levelSpawnPoints = SpawnPoints("levelSpawnPoint", Obj("levelSpawnPoints"));
		gamePlay.gamePause_Dialog = Obj("gamePause_Dialog");
		gamePlay.gameOver_Dialog = gameOverDialog;
		gamePlay.TPS_UI = tpsUI;
		gamePlay.tps_Player = player;
		gamePlay.tpsCamera = tpsCamera;
		gamePlay.levelNumber_Text = Add<Text>("levelNumber_Text", gamePlayUI);
		gamePlay.button = click;
		gamePlay.playerDeathSound = Add<AudioSource>("playerDeathSound");
		gamePlay.pauseButton = pauseButton;
		gamePlay.hintButotn = hintButton;
		// These skyboxes are named blanks, told apart only by name when Look prints the current
		// one.
		gamePlay.rainSkybox = new Material { name = "rainSkybox" };
		gamePlay.sunnySkybox = new Material { name = "sunnySkybox" };
		gamePlay.snowSkybox = new Material { name = "snowSkybox" };

		gameOver.gameOver_Dialog = gameOverDialog;
		gameOver.next_Button = Obj("next_Button", gameOverDialog);
		gameOver.restart_Button = Obj("restart_Button", gameOverDialog);
		gameOver.home_Button = Obj("home_Button", gameOverDialog);
		gameOver.TPS_UI = tpsUI;
		gameOver.GamePlay_UI = gamePlayUI;
		gameOver.dialog_Title = Add<Image>("dialog_Title", gameOverDialog);
		gameOver.timesUp_Sprite = new Sprite { name = "timesUp_Sprite" };
		gameOver.missionComplete_Sprite = new Sprite { name = "missionComplete_Sprite" };
		gameOver.gameOverTitle_Sprite = new Sprite { name = "gameOverTitle_Sprite" };
		gameOver.missionComplete_AudioClip = new AudioClip { name = "missionComplete_AudioClip" };
		gameOver.missionFailed_AudioClip = new AudioClip { name = "missionFailed_AudioClip" };
		gameOver.GameOver_AudioSource = Add<AudioSource>("GameOver_AudioSource");
		gameOver.gamePlaye_AudioSource = Add<AudioSource>("gamePlaye_AudioSource");
		gameOver.removeAds_Button = Obj("removeAds_Button", gameOverDialog);
		gameOver.rateUs_Dialogue = Obj("rateUs_Dialogue");
		gameOver.button = click;
		gameOver.priceText = Add<Text>("priceText", gameOverDialog);
		gameOver.timecount = timer;
		gameOver.tps_Camera = tpsCamera;
		gameOver.googlePlugin = googlePlugin;

		timer.gameOverScript = gameOver;
		timer.timeText = Add<Text>("timeText", gamePlayUI);

		var hint = Add<ButtonsHintScript>("ButtonsHintScript");
		hint.buttonsHint_UI = Obj("buttonsHint_UI");
		hint.hintButton = hintButton;
		hint.pauseButton = pauseButton;
		hint.buttonClick_Sound = click;

		tps.buttonHint_Script = hint;
		tps.gameOverScript = gameOver;
		tps.tpsCamera = tpsCamera;
		tps.tps_Player = player;
		tps.tps_UI = tpsUI;
		tps.action_Button = Add<Image>("action_Button", tpsUI).gameObject;
		tps.buttonClick_Sound = click;
		tps.medalCollect_Sound = Add<AudioSource>("medalCollect_Sound");
		tps.TimerCollect_Sound = Add<AudioSource>("TimerCollect_Sound");
		tps.medalCount_Text = Add<Text>("medalCount_Text", gamePlayUI);
		// Both collect texts start hidden, and each gets an Animation on the text's own object.
		tps.medalCollect_Text = Add<Text>("medalCollect_Text", gamePlayUI, false);
		tps.medalCollect_Text.gameObject.AddComponent<Animation>();
		tps.timeCollect_Text = Add<Text>("timeCollect_Text", gamePlayUI, false);
		tps.timeCollect_Text.gameObject.AddComponent<Animation>();
		tps.medalCollect_Particle = Add<ParticleSystem>("medalCollect_Particle");
		tps.timeCollect_Particle = Add<ParticleSystem>("timeCollect_Particle");
		tps.GameTimer = timer;
		// mudBar starts at fill 0 under a hidden Mud_Image. Look prints its fill only once
		// Mud_Image is active, since it skips inactive objects and their children.
		tps.Mud_Image = Obj("Mud_Image", tpsUI, false);
		tps.mudBar = Add<Image>("mudBar", tps.Mud_Image);
		tps.mudBar.fillAmount = 0f;

		// Each of these objects carries a Collider with the tag spelled as here, so a touch
		// command can hand any of them to a script.
		Add<Collider>("Medal").gameObject.tag = "medal";
		// The clock object carries both ClockTimer and a Collider, so a touch naming Clock passes
		// its collider.
		var clock = Add<ClockTimer>("Clock");
		clock.newTimeToUpdate = 10;
		clock.gameObject.tag = "clock";
		clock.gameObject.AddComponent<Collider>();
		Add<Collider>("SpeedReduce").gameObject.tag = "speedreduse";
		Add<Collider>("Complete").gameObject.tag = "complete";
		Add<Collider>("Mud").gameObject.tag = "mud";

		var destination = Add<FinalDestination>("FinalDestination");
		destination.gameOverScript = gameOver;
		destination.destinationStay_Object = Obj("destinationStay_Object", active: false);
		destination.finalDestinationCamera = Obj("finalDestinationCamera");

		var spawn = Add<PlayerLevelSpawnPoint>("PlayerLevelSpawnPoint");
		spawn.spawnPoints = SpawnPoints("spawnPoint", spawn.gameObject);
		spawn.playerModel = Obj("playerModel");

		var arrows = Add<WhiteArrowAnimation>("WhiteArrowAnimation");
		// The five arrows are made off and only the first is switched on. Because the build is
		// still running, that SetActive wakes nothing; Load wakes arrowSprite1 afterward with the
		// rest.
		arrows.arrowSprite = Objs("arrowSprite", 5, arrows.gameObject, false);
		arrows.arrowSprite[0].SetActive(true);

		Add<IApPurchaseHandler>("IApPurchaseHandler");
	}

	/// <summary>The iTween samples: a moving cube, a cube turning about y, one about x, and the sample's text.</summary>
	static void Sample()
	{
		// MovingCube stays at the origin, between the turning cubes at y 2 and y -2.
		Add<MoveSample>("MovingCube");
		var turningY = Add<RotateSample>("TurningCubeY");
		turningY.transform.position = new Vector3(0f, 2f, 0f);
		turningY.rotatespeed = 2f;
		var turningX = Add<RotateSample>("TurningCubeX");
		turningX.transform.position = new Vector3(0f, -2f, 0f);
		turningX.rotateAxis = RotateSample.RotateAxis.x;
		turningX.rotatespeed = 1f;
		Add<SampleInfo>("SampleInfo");
	}

	/// <summary>Ten spawn points, one a level, each at its own place and heading.</summary>
	static GameObject[] SpawnPoints(string name, GameObject parent)
	{
		// Index i gives x = 10(i+1) and heading 30(i+1). For example, point 1 is at (10, 0, 5)
		// facing 30, and point 10 is at (100, 0, 5) facing 300.
		var points = Objs(name, 10, parent);
		for (int i = 0; i < points.Length; i++)
		{
			points[i].transform.position = new Vector3(10f * (i + 1), 0f, 5f);
			points[i].transform.eulerAngles = new Vector3(0f, 30f * (i + 1), 0f);
		}
		return points;
	}

	/// <summary>
	/// The GameObject constructor already adds the object to Host.objects. The parent is set before
	/// SetActive, so activeInHierarchy sees the parent when a later SetActive wakes objects.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		if (parent != null)
			o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// The component takes its object's name, because AddComponent copies it. Look and Find
	/// therefore show the object under the name given here.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	static GameObject[] Objs(string name, int count, GameObject parent = null, bool active = true)
	{
		// Numbering starts at 1, so count 5 gives name1 to name5.
		return Enumerable.Range(1, count).Select(i => Obj(name + i, parent, active)).ToArray();
	}

	static Sprite[] Sprites(string name, int count)
	{
		// Each call makes new blank sprites, so two arrays with the same name never share sprite
		// objects.
		return Enumerable.Range(1, count).Select(i => new Sprite { name = name + i }).ToArray();
	}
}
