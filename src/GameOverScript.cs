/*
 * Shows the end-of-level dialog for success or failure and handles its buttons. MissionSuccessful
 * records progress in PlayerPrefs, computes a time bonus and opens the dialog at once.
 * MissionFailed opens it after a coroutine delay. Both set the shared GameConstants flags, and the
 * home, restart and next buttons clear those flags before loading a scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOverScript : MonoBehaviour 
{
	public GameObject gameOver_Dialog;
	public GameObject next_Button;
	public GameObject restart_Button;
	public GameObject home_Button;
	public GameObject TPS_UI;
	public GameObject GamePlay_UI;
	public Image dialog_Title;
	public Sprite timesUp_Sprite;
	public Sprite missionComplete_Sprite;
	public Sprite gameOverTitle_Sprite;
	public AudioClip missionComplete_AudioClip;
	public AudioClip missionFailed_AudioClip;
	public AudioSource GameOver_AudioSource;
	public AudioSource gamePlaye_AudioSource;
	public GameObject removeAds_Button;
	public GameObject rateUs_Dialogue;
	public AudioSource button;
	public Text priceText;
	public TimeCounterGame timecount;
	public GameObject tps_Camera;
	public GooglePlugin googlePlugin;

	void Start () 
	{
		// Hides the rate dialog, and also hides the remove-ads button when the stored remove-ads
		// flag is 1.
		rateUs_Dialogue.SetActive (false);
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdString)==1){
			removeAds_Button.SetActive(false);
		}
		googlePlugin.SignIn ();
	}

	/// <summary>
	/// Waits in scaled time, so a zero Time.timeScale would hold the dialog back.
	/// </summary>
	IEnumerator GameoverDialog_Enable(float time)
	{
		yield return new WaitForSeconds (time);
		dialog_Title.sprite = gameOverTitle_Sprite;
		gameOver_Dialog.SetActive (true);
	}

	public void HomeButton_OnClick()
	{
		button.Play ();
		GameConstants.goToHome = true;
		GameConstants.isGamePause = false;
		GameConstants.isTimeUp = false;
		GameConstants.isGameOver = false;
		GameConstants.isLevelComplete = false;
		GameConstants.totalMedalCollected = 0;
		SceneManager.LoadScene ("MainMenu");
	}

	/// <summary>
	/// Reloads GamePlay with the same LevelNo after hiding the banner and clearing the flags.
	/// </summary>
	public void RestartButton_OnClick()
	{
		button.Play ();
		MoPubAds.hideBanner();
		GameConstants.isGamePause = false;
		GameConstants.isTimeUp = false;
		GameConstants.isGameOver = false;
		GameConstants.isLevelComplete = false;
		GameConstants.totalMedalCollected = 0;
		if (GameConstants.isLevelComplete) {
			GameConstants.LevelNo--;
			Debug.Log("Level is going to restart again is: " + GameConstants.LevelNo);
			GameConstants.isLevelComplete = false;
		} 
		SceneManager.LoadScene ("GamePlay");
	}

	public void NextButton_OnClick()
	{
		button.Play ();
		GameConstants.isGamePause = false;
		GameConstants.isTimeUp = false;
		GameConstants.isGameOver = false;
		GameConstants.isLevelComplete = false;
		GameConstants.totalMedalCollected = 0;
		// Loads MainMenu like the home button but leaves goToHome false, the flag the home button
		// sets to true.
		GameConstants.goToHome = false;
		SceneManager.LoadScene("MainMenu");
	}

	/// <summary>
	/// Calls MissionSuccessful after one second of scaled time, and must be started with
	/// StartCoroutine.
	/// </summary>
	public IEnumerator Calling_MissionSuccessful()
	{
		yield return new WaitForSeconds (1f);
		MissionSuccessful ();
	}

	public void MissionSuccessful()
	{
		Debug.Log("Mission Completed");
		GameConstants.isLevelComplete = true;
		// Marks the mission after the current one as done. For example, newmission "forest" with
		// mission_level 1 sets m_forest2 to 1.
		if (PlayerPrefs.GetString ("newmission") == "forest") {
			PlayerPrefs.SetInt ("m_forest" + (PlayerPrefs.GetInt ("mission_level") + 1), 1);
		}
		if (PlayerPrefs.GetString ("newmission") == "desert") {
			PlayerPrefs.SetInt ("m_desert" + (PlayerPrefs.GetInt ("mission_level") + 1), 1);
		}
		if (PlayerPrefs.GetString ("newmission") == "snow") {
			PlayerPrefs.SetInt ("m_snow" + (PlayerPrefs.GetInt ("mission_level") + 1), 1);
		}
		// The checks run in order, so a later match overwrites an earlier unlocklevel. With
		// m_forest2 and m_desert2 both at 1, the stored value ends at 6.
		if (PlayerPrefs.GetInt ("m_forest2") == 1) {
			PlayerPrefs.SetInt ("unlocklevel", 3);
		}
		if (PlayerPrefs.GetInt ("m_desert2") == 1) {
			PlayerPrefs.SetInt ("unlocklevel", 6);
		}
		if (PlayerPrefs.GetInt ("m_snow2") == 1) {
			PlayerPrefs.SetInt ("unlocklevel", 8);
		}
		if (PlayerPrefs.GetInt ("m_desert4") == 1) {
			PlayerPrefs.SetInt ("unlocklevel", 10);
		}
		// Counts successes; on the third, if no rating is recorded, it opens the rate dialog and
		// resets the count to 0.
		PlayerPrefs.SetInt ("rateus", PlayerPrefs.GetInt ("rateus", 0) + 1);
		if (PlayerPrefs.GetInt ("rateus") == 3 && PlayerPrefs.GetInt ("israted", 0) == 0) {
			rateUs_Dialogue.SetActive (true);
			PlayerPrefs.SetInt ("rateus", 0);
		}
		gamePlaye_AudioSource.mute = true;
		GameOver_AudioSource.clip = missionComplete_AudioClip;
		GameOver_AudioSource.Play ();
		next_Button.SetActive (true);
		gameOver_Dialog.SetActive (true);
		TPS_UI.SetActive (false);
		GamePlay_UI.SetActive (false);
		dialog_Title.sprite = missionComplete_Sprite;
		// Levels 11 and above get no next button.
		if (GameConstants.LevelNo >= 11) {
			next_Button.SetActive (false);
		}

		int bonuscal;
		// int.Parse throws if the timer strings are not plain integers.
		int timeMinute = int.Parse (timecount.minutesString);
		int timeSecond = int.Parse (timecount.secondsString);
		int pricePerSec = 4 * 60;
		Debug.Log (timeMinute + " " + timeSecond + " " + pricePerSec);
		// The bonus is total seconds times 240. For example, 1 minute 30 seconds gives 90 × 240 =
		// 21600; with 0 minutes both branches give the same result.
		if (timeMinute> 0) {
			bonuscal = ((timeMinute*60 + timeSecond)*pricePerSec);
		}
		else {
			bonuscal = (timeSecond *pricePerSec);
		}
		priceText.text = bonuscal.ToString ();
		// Adds the bonus to the stored money total and then submits it as the score.
		PlayerPrefs.SetInt ("pricemoney", PlayerPrefs.GetInt ("pricemoney") + bonuscal);

		googlePlugin.SubmitScore (bonuscal);
		MoPubAds.showBanner ();
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);


		GoogleAnalyticsV4.getInstance().LogScreen ("Mission Complete level: " + GameConstants.LevelNo);
	}
	/// <summary>
	/// Shows the failure state at once but opens the dialog only after time seconds, and awards no
	/// money.
	/// </summary>
	public void MissionFailed(float time)
	{
		priceText.text = "0";
		gamePlaye_AudioSource.mute = true;
		TPS_UI.SetActive (false);
		GamePlay_UI.SetActive (false);
		tps_Camera.SetActive (true);
		next_Button.SetActive (false);
		GameOver_AudioSource.clip = missionFailed_AudioClip;
		GameOver_AudioSource.Play();
		MoPubAds.showBanner();
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		GoogleAnalyticsV4.getInstance().LogScreen ("Mission Failed level: " + GameConstants.LevelNo);
		StartCoroutine (GameoverDialog_Enable (time));
	}

	public void Review_Button_OnClick()
	{
		button.Play ();
		AGameUtils.rateUsLink ();
		// Recording israted keeps the rate dialog from opening after later successes.
		PlayerPrefs.SetInt ("israted", 1);
		rateUs_Dialogue.SetActive (false);
	}

	public void Cancel_Button_OnClick()
	{
		button.Play ();
		rateUs_Dialogue.SetActive (false);
	}
}
