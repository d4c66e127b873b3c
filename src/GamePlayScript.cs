/*
 * Runs a level in the GamePlay scene. Awake places the player at the spawn point for
 * GameConstants.LevelNo, Start enables that level's objective and picks a skybox, and FixedUpdate
 * keeps the skybox turning. The pause, resume, restart and home buttons drive Time.timeScale and
 * the shared GameConstants flags, and PlayerDeath hands off to GameOverScript.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class GamePlayScript : MonoBehaviour
{
	public GameObject[] levelObjectivesArray;
	public GameObject[] levelSpawnPoints;
	public GameObject gamePause_Dialog;
	public GameObject gameOver_Dialog;
	public GameObject TPS_UI;
	public GameObject tps_Player;
	public GameObject tpsCamera;
	public Text levelNumber_Text;
	public AudioSource button;
	public AudioSource playerDeathSound;
	public GameObject pauseButton;
	public GameObject hintButotn;

	public Material rainSkybox;
	public Material sunnySkybox;
	public Material snowSkybox;
	private float step;
	private int levelNo = 1;

		
	void Awake()
	{
		MoPubAds.hideBanner ();
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		AsignTPSnewPosition ();
	}

	void Start () 
	{
		gamePause_Dialog.SetActive (false);
		gameOver_Dialog.SetActive (false);
		levelNo = GameConstants.LevelNo;
		// LevelNo must run from 1 up to the array length, or the index throws.
		levelObjectivesArray [levelNo - 1].SetActive (true);
		levelNumber_Text.text = levelNo.ToString ();
		// Levels 1–3 get rain, 4–6 sunny and 7–10 snow; any other level keeps the scene's own
		// skybox.
		if(GameConstants.LevelNo>=1 && GameConstants.LevelNo<=3)
		{
			RenderSettings.skybox = rainSkybox;
		}
		if(GameConstants.LevelNo>=4 && GameConstants.LevelNo<=6)
		{
			RenderSettings.skybox = sunnySkybox;
		}
		if(GameConstants.LevelNo>=7 && GameConstants.LevelNo<=10)
		{
			RenderSettings.skybox = snowSkybox;
		}
		GoogleAnalyticsV4.getInstance().LogScreen ("GamePlay Level: " + GameConstants.LevelNo);
	}

	void FixedUpdate()
	{
		// Sunny levels turn 0.05 per physics step and all others 0.15, with the modulo keeping the
		// angle below 360. FixedUpdate stops while timeScale is 0, so pausing freezes the sky.
		if(GameConstants.LevelNo>=4 && GameConstants.LevelNo<=6)
		{
			step += 0.05f;
			step %= 360;
		}
		else
		{
			step += 0.15f;
			step %= 360;
		}
		Material skyMat = RenderSettings.skybox;
		skyMat.SetFloat("_Rotation", step);
	}


	// Update is called once per frame
	void Update () 
	{
		if(!GameConstants.isGameOver && !GameConstants.isGamePause && !GameConstants.isLevelComplete && Input.GetKeyDown (KeyCode.Escape))
		{
			button.Play ();
			Debug.Log ("GamePlay Exit");
		}
	}
		

	public void PlayerDeath()
	{
		Debug.Log ("player is dead");
		tps_Player.SetActive (true);
		tps_Player.GetComponent<Animator> ().SetBool ("Dead", true);
		playerDeathSound.Play ();
		GameConstants.isGameOver = true;
		// Needs an object named GameOverScript in the scene; its dialog opens 1 second later.
		GameObject.Find ("GameOverScript").GetComponent<GameOverScript>().MissionFailed(1f);
	}

	void AsignTPSnewPosition()
	{
		// Runs from Awake so the player is placed before any Start, and follows the same 1-based
		// index rule as the objectives.
		tps_Player.transform.position = levelSpawnPoints[GameConstants.LevelNo-1].transform.position;
		tps_Player.transform.eulerAngles = levelSpawnPoints[GameConstants.LevelNo-1].transform.eulerAngles;
	}


	public void Pause_Button_OnClick()
	{
		button.Play ();
		GameConstants.isGamePause = true;
		gamePause_Dialog.SetActive (true);
		Time.timeScale = 0;
	}

	public void Resume_Button_OnClick()
	{
		button.Play ();
		GameConstants.isGamePause = false;
		gamePause_Dialog.SetActive (false);
		Time.timeScale = 1;
	}

	public void Restart_Button_OnClick()
	{
		button.Play ();
		GameConstants.isGamePause = false;
		GameConstants.isTimeUp = false;
		GameConstants.isGameOver = false;
		GameConstants.isLevelComplete = false;
		GameConstants.totalMedalCollected = 0;
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		// Time.timeScale survives scene loads, so it is reset here; otherwise the reloaded level
		// would stay frozen after a pause.
		Time.timeScale = 1;
		SceneManager.LoadScene ("GamePlay");
	}

	public void Home_Button_OnClick()
	{
		button.Play ();
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		GameConstants.isGamePause = false;
		GameConstants.isTimeUp = false;
		GameConstants.isGameOver = false;
		GameConstants.isLevelComplete = false;
		GameConstants.totalMedalCollected = 0;
		Time.timeScale = 1;
		GameConstants.goToHome = true;
		SceneManager.LoadScene ("MainMenu");
	}

	public void Ok_Button_OnClick()
	{
		button.Play ();
		TPS_UI.SetActive (true);
		pauseButton.SetActive (true);
		hintButotn.SetActive (true);
	}
}
