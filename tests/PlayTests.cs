/*
 * Plays the gameplay scene level by level and checks the timer, sky, pickups, mud bar, completion
 * rewards, game-over dialog, rate prompt, hint panel and purchases through the shared command
 * runner. Level seeds GameConstants.LevelNo in Play.Open's setup action, so the scene reads the
 * chosen level while loading. Values set after Open, such as mission keys or the medal total, are
 * read later by the running scene. Timing comes from "wait" commands, and the clock text is
 * checked as the minutes and seconds remaining.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
	/// <summary>
	/// The level is set in the setup action because Play.Open resets LevelNo to 1 before that
	/// action runs.
	/// </summary>
	static void Level(int level) => Play.Open("GamePlay", () => GameConstants.LevelNo = level);

	/// <summary>
	/// Tells the mission-complete and game-over versions of the shared dialog apart by their title
	/// sprite.
	/// </summary>
	static string Title() => Play.Get<Image>("dialog_Title").sprite.name;

	[Fact]
	public void LevelStartsAtItsSpawnPointWithItsObjectiveTimeAndSky()
	{
		Level(4);
		Assert.True(Play.Logged("MoPubAds.hideBanner\nMoPubAds.loadAd interstitial-on-gameplay-end"));
		Assert.True(Play.Logged("GamePlay Level: 4"));
		// Vector3.ToString formats with two decimals, so the spawn point and facing are compared
		// as text.
		Assert.Equal("(40.00, 0.00, 5.00)", Play.Find("tps_Player").transform.position.ToString());
		Assert.Equal("(0.00, 120.00, 0.00)", Play.Find("tps_Player").transform.eulerAngles.ToString());
		Assert.Equal("(40.00, 0.00, 5.00)", Play.Find("playerModel").transform.position.ToString());
		Assert.NotNull(Play.Find("levelObjective4"));
		Assert.Null(Play.Find("levelObjective1"));
		Assert.Equal("4", Play.Text("levelNumber_Text"));
		// Level 4 starts with 1:45 on the clock.
		Assert.Equal("1:45", Play.Text("timeText"));
		Assert.Null(Play.Find("gamePause_Dialog"));
		Assert.Null(Play.Find("gameOver_Dialog"));
		Play.Do("wait 1");
		Assert.Equal("sunnySkybox", RenderSettings.skybox.name);
		// After one second level 4's skybox has turned 2.5 degrees, while levels 3 and 9 turn 7.5
		// in the same time.
		Assert.Equal(2.5f, RenderSettings.skybox.GetFloat("_Rotation"), 2);
	}

	[Theory]
	[InlineData(3, "2:00", "rainSkybox")]
	[InlineData(9, "1:50", "snowSkybox")]
	public void LevelTimeAndSkyFollowTheLevel(int level, string time, string sky)
	{
		Level(level);
		Assert.Equal(time, Play.Text("timeText"));
		Play.Do("wait 1");
		Assert.Equal(sky, RenderSettings.skybox.name);
		Assert.Equal(7.5f, RenderSettings.skybox.GetFloat("_Rotation"), 2);
	}

	[Fact]
	public void PauseStopsTimeAndEscapeCountsOnlyDuringPlay()
	{
		Level(1);
		// Pausing at once and waiting 3 s leaves the clock at level 1's 1:30 and the sky unturned,
		// and Escape while paused does not exit.
		Play.Do("click GamePlayScript Pause_Button_OnClick", "wait 3", "key Escape");
		Assert.NotNull(Play.Find("gamePause_Dialog"));
		Assert.Equal("1:30", Play.Text("timeText"));
		Assert.Equal(0f, RenderSettings.skybox.GetFloat("_Rotation"));
		Assert.False(Play.Logged("GamePlay Exit"));
		Play.Do("click GamePlayScript Resume_Button_OnClick", "wait 1", "key Escape");
		Assert.Null(Play.Find("gamePause_Dialog"));
		// After resume, one second of play takes the clock from 1:30 to 1:29, and Escape now logs
		// the exit.
		Assert.Equal("1:29", Play.Text("timeText"));
		Assert.True(Play.Logged("GamePlay Exit"));
	}

	[Fact]
	public void PauseDialogRestartAndHomeStartTimeAgain()
	{
		Level(2);
		// Restart from the pause dialog must put timeScale back to 1 and clear the pause flag; one
		// second after it the clock reads 1:39, one below level 2's start.
		Play.Do("click GamePlayScript Pause_Button_OnClick", "click GamePlayScript Restart_Button_OnClick", "wait 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(GameConstants.isGamePause);
		Assert.Equal("1:39", Play.Text("timeText"));
		Play.Do("click GamePlayScript Pause_Button_OnClick", "click GamePlayScript Home_Button_OnClick");
		// Home also restores timeScale before reaching the main menu.
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(Play.Find("MM_UI"));
	}

	[Fact]
	public void TimerCountsDownAndTimeUpFailsTheMission()
	{
		Level(1);
		Play.Do("wait 30");
		Assert.Equal("1:00", Play.Text("timeText"));
		Play.Do("wait 1");
		Assert.Equal("0:59", Play.Text("timeText"));
		// Ninety seconds empty level 1's clock to 0:00 without failing the mission; the failure
		// comes on the next second.
		Play.Do("wait 59");
		Assert.Equal("0:00", Play.Text("timeText"));
		Assert.False(GameConstants.isGameOver);
		Play.Do("wait 1");
		Assert.True(GameConstants.isGameOver);
		Assert.True(Play.Logged("Mission Failed level: 1"));
	}

	[Theory]
	[InlineData(1, "1:27", "1:37")]
	[InlineData(3, "1:55", "2:05")]
	[InlineData(1, "1:30", "1:40")]
	public void ClockAddsItsSeconds(int level, string before, string after)
	{
		Level(level);
		// Waits whole seconds until the clock shows the case's starting text; for 1:30 on level 1
		// it waits not at all.
		while (Play.Text("timeText") != before)
			Play.Do("wait 1");
		// Each clock adds 10 s, and the total may rise above the level's starting time, as 1:55 to
		// 2:05 on level 3 shows.
		Play.Do("touch tps_Player OnTriggerEnter Clock");
		Assert.Equal(after, Play.Text("timeText"));
		Assert.Equal("10", Play.Text("timeCollect_Text"));
		Play.Do("wait 0.6");
		// Both the clock and its "10" popup are gone by 0.6 s.
		Assert.Null(Play.Find("Clock"));
		Assert.Null(Play.Find("timeCollect_Text"));
	}

	[Fact]
	public void MedalAndSpeedReduceZone()
	{
		Level(1);
		// Set after Open so that Open's reset to 0 does not undo it. The popup then reads 3, this
		// medal plus the preset 2, while the level's own count reads 1.
		GameConstants.totalMedalCollected = 2;
		Play.Do("touch tps_Player OnTriggerEnter Medal");
		Assert.Equal("1", Play.Text("medalCount_Text"));
		Assert.Equal("3", Play.Text("medalCollect_Text"));
		Play.Do("wait 0.5");
		Assert.Null(Play.Find("Medal"));
		// The medal goes within 0.5 s, but its popup lasts until 0.6 s.
		Assert.NotNull(Play.Find("medalCollect_Text"));
		Play.Do("wait 0.1");
		Assert.Null(Play.Find("medalCollect_Text"));
		Play.Do("touch tps_Player OnTriggerEnter SpeedReduce");
		Assert.True(Play.Logged("tps_Player RigidbodyCharacterController.TryStopAllAbilities"));
	}

	[Fact]
	public void MudFillsTheBarAndAFullBarFailsTheMission()
	{
		Level(1);
		Play.Do("touch tps_Player OnCollisionStay Mud", "wait 1");
		Assert.NotNull(Play.Find("Mud_Image"));
		// The bar fills at about 0.15 per second of contact, so 7 s in the mud passes full at
		// roughly 6.7 s and fails the mission.
		Assert.Equal(0.15f, Play.Get<Image>("mudBar").fillAmount, 2);
		Play.Do("wait 6");
		Assert.True(GameConstants.isGameOver);
		Assert.Null(Play.Find("gameOver_Dialog"));
		// The game-over dialog appears half a second after the failure.
		Play.Do("wait 0.5");
		Assert.Equal("gameOverTitle_Sprite", Title());
	}

	[Fact]
	public void LeavingTheMudStopsTheBar()
	{
		Level(1);
		Play.Do("touch tps_Player OnCollisionStay Mud", "wait 2");
		var bar = Play.Get<Image>("mudBar");
		Play.Do("touch tps_Player OnCollisionExit Mud", "wait 8");
		Assert.Null(Play.Find("Mud_Image"));
		// After two seconds of contact the bar stays near 0.3 once the player leaves, and it does
		// not fail the mission.
		Assert.Equal(0.3f, bar.fillAmount, 1);
		Assert.False(GameConstants.isGameOver);
	}

	[Fact]
	public void CompleteZoneCompletesTheMissionWithItsBonus()
	{
		Level(4);
		PlayerPrefs.SetString("newmission", "desert");
		PlayerPrefs.SetInt("mission_level", 1);
		PlayerPrefs.SetInt("pricemoney", 500);
		// Three seconds in, level 4's clock reads 1:42; the dialog title appears between 0.9 s and
		// 1.1 s after the zone is entered.
		Play.Do("wait 3", "touch tps_Player OnTriggerStay Complete", "wait 0.9");
		Assert.Null(Play.Find("Complete"));
		Assert.Null(Play.Find("gameOver_Dialog"));
		Play.Do("wait 0.2");
		Assert.Equal("missionComplete_Sprite", Title());
		Assert.NotNull(Play.Find("next_Button"));
		Assert.Null(Play.Find("TPS_UI"));
		// Completing desert mission 1 unlocks m_desert2 and sets unlocklevel to 6.
		Assert.Equal(1, PlayerPrefs.GetInt("m_desert2"));
		Assert.Equal(6, PlayerPrefs.GetInt("unlocklevel"));
		// Both bonus expectations equal 240 times the seconds left when the zone is entered: 102 ×
		// 240 = 24480 here and 45 × 240 = 10800 below. The bonus is added to the stored money.
		Assert.Equal("24480", Play.Text("priceText"));
		Assert.Equal(500 + 24480, PlayerPrefs.GetInt("pricemoney"));
		Assert.True(Play.Logged("GooglePlugin.SubmitScore 24480\nMoPubAds.showBanner\nMoPubAds.showAd interstitial-on-gameplay-end"));
		Assert.Null(Play.Find("rateUs_Dialogue"));
	}

	[Theory]
	[InlineData("forest", "m_forest2", 3)]
	[InlineData("snow", "m_snow2", 8)]
	public void SuccessUnlocksTheThemesNextMission(string theme, string next, int unlockLevel)
	{
		Level(1);
		PlayerPrefs.SetString("newmission", theme);
		PlayerPrefs.SetInt("mission_level", 1);
		Play.Do("touch tps_Player OnTriggerStay Complete", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt(next));
		// Forest mission 1 raises unlocklevel to 3, and snow mission 1 raises it to 8.
		Assert.Equal(unlockLevel, PlayerPrefs.GetInt("unlocklevel"));
	}

	[Fact]
	public void BonusWithNoMinutesCountsTheSecondsAlone()
	{
		Level(1);
		Play.Do("wait 45");
		Assert.Equal("0:45", Play.Text("timeText"));
		Play.Do("touch tps_Player OnTriggerStay Complete", "wait 1");
		Assert.Equal("10800", Play.Text("priceText"));
	}

	[Theory]
	[InlineData(2, 0, true)]
	[InlineData(1, 0, false)]
	[InlineData(2, 1, false)]
	public void RateUsShowsOnEveryThirdSuccessUntilRated(int successes, int rated, bool shown)
	{
		Play.Open("GamePlay", () =>
		{
			// rateus counts earlier successes. With 2, the third success shows the prompt and
			// resets the count to 0; otherwise the count rises by one. israted set to 1 suppresses
			// the prompt.
			PlayerPrefs.SetInt("rateus", successes);
			PlayerPrefs.SetInt("israted", rated);
		});
		Play.Do("touch tps_Player OnTriggerStay Complete", "wait 1");
		Assert.Equal(shown, Play.Find("rateUs_Dialogue") != null);
		Assert.Equal(shown ? 0 : successes + 1, PlayerPrefs.GetInt("rateus"));
	}

	[Fact]
	public void DeathPlaysTheDeadAnimationAndFailsTheMission()
	{
		Level(1);
		Play.Do("click GamePlayScript PlayerDeath");
		// The dead animation is set before the death sound plays.
		Assert.True(Play.Logged("tps_Player Animator Dead = True\nSound playerDeathSound"));
		Assert.True(GameConstants.isGameOver);
		Assert.Null(Play.Find("TPS_UI"));
		Assert.True(Play.Logged("MoPubAds.showBanner\nMoPubAds.showAd interstitial-on-gameplay-end\nGoogleAnalyticsV4.LogScreen Mission Failed level: 1"));
		Play.Do("wait 0.9");
		Assert.Null(Play.Find("gameOver_Dialog"));
		Play.Do("wait 0.1");
		Assert.Equal("gameOverTitle_Sprite", Title());
		// A failure pays nothing and offers no next button.
		Assert.Equal("0", Play.Text("priceText"));
		Assert.Null(Play.Find("next_Button"));
	}

	[Fact]
	public void GameOverDialogButtons()
	{
		Play.Open("GamePlay", () => PlayerPrefs.SetInt("rateus", 2));
		// Cancel closes the rate prompt without marking the game as rated.
		Play.Do("touch tps_Player OnTriggerStay Complete", "wait 1", "click GameOverScript Cancel_Button_OnClick");
		Assert.Null(Play.Find("rateUs_Dialogue"));
		Assert.Equal(0, PlayerPrefs.GetInt("israted"));
		Play.Do("click GameOverScript RestartButton_OnClick", "click GamePlayScript PlayerDeath", "wait 1");
		Assert.False(GameConstants.isLevelComplete);
		Assert.Equal("gameOverTitle_Sprite", Title());
		Play.Do("click GameOverScript HomeButton_OnClick");
		Assert.NotNull(Play.Find("MM_UI"));
		Assert.False(GameConstants.isGameOver);
		// Goes back through the menu's mission and level selection, then waits four seconds for
		// the gameplay scene to load again.
		GameConstants.LevelNo = 2;
		Play.Do("click MainMenuScript Next_Button_OnClick", "click MissionSelection_UI NextButton_OnClick", "click LS_UI Select_Button_OnClick", "wait 4");
		// Reseeded so that the next success shows the rate prompt again.
		PlayerPrefs.SetInt("rateus", 2);
		Play.Do("touch tps_Player OnTriggerStay Complete", "wait 1", "click GameOverScript Review_Button_OnClick");
		Assert.True(Play.Logged("OpenURL market://details?id="));
		Assert.Equal(1, PlayerPrefs.GetInt("israted"));
		Assert.Null(Play.Find("rateUs_Dialogue"));
		Play.Do("click GameOverScript NextButton_OnClick");
		// Next after a success opens the main menu on mission selection.
		Assert.NotNull(Play.Find("MissionSelection_UI"));
		Assert.Null(Play.Find("MM_UI"));
	}

	[Fact]
	public void FinalDestinationCompletesTheMissionAndPansTheCamera()
	{
		Level(1);
		Play.Do("touch FinalDestination OnTriggerEnter PlayerCollider");
		// The player object is removed once the destination is reached.
		Assert.Null(Play.Find("tps_Player"));
		Assert.True(GameConstants.isLevelComplete);
		Assert.Equal("missionComplete_Sprite", Title());
		Assert.NotNull(Play.Find("destinationStay_Object"));
		Play.Do("wait 4.98");
		// The destination camera is at x 4 about five seconds in and back at 0 five seconds later.
		Assert.Equal(4f, Play.Find("finalDestinationCamera").transform.position.x, 2);
		Play.Do("wait 5");
		Assert.Equal(0f, Play.Find("finalDestinationCamera").transform.position.x, 2);
	}

	[Fact]
	public void HintPanelHidesAndShowsTheButtons()
	{
		Level(1);
		// The hint panel starts hidden; opening it hides the hint and pause buttons, and Back or
		// Ok brings them back.
		Assert.Null(Play.Find("buttonsHint_UI"));
		Play.Do("click ButtonsHintScript hint_Button_OnClick");
		Assert.NotNull(Play.Find("buttonsHint_UI"));
		Assert.Null(Play.Find("hintButton"));
		Assert.Null(Play.Find("pauseButton"));
		Play.Do("click ButtonsHintScript Back_Button_OnClick");
		Assert.Null(Play.Find("buttonsHint_UI"));
		Assert.NotNull(Play.Find("hintButton"));
		Assert.NotNull(Play.Find("pauseButton"));
		Play.Do("click ButtonsHintScript hint_Button_OnClick", "click GamePlayScript Ok_Button_OnClick");
		Assert.NotNull(Play.Find("TPS_UI"));
		Assert.NotNull(Play.Find("hintButton"));
		Assert.NotNull(Play.Find("pauseButton"));
	}

	[Fact]
	public void WhiteArrowsLightOneAfterAnother()
	{
		Level(1);
		Play.Do("wait 0.18");
		// One arrow is inactive at a time, and the gap moves every 0.18 s: arrow 1 at 0.18 s,
		// arrow 4 at 0.72 s and arrow 5 at 0.90 s, after which arrow 1 is back.
		Assert.Null(Play.Find("arrowSprite1"));
		Assert.NotNull(Play.Find("arrowSprite2"));
		Play.Do("wait 0.54");
		Assert.NotNull(Play.Find("arrowSprite5"));
		Assert.Null(Play.Find("arrowSprite4"));
		Play.Do("wait 0.18");
		Assert.NotNull(Play.Find("arrowSprite1"));
		Assert.Null(Play.Find("arrowSprite5"));
	}

	[Theory]
	[InlineData("GamePlay", "removeAds_Button")]
	[InlineData("MainMenu", "removeads_Button")]
	public void PurchaseOfRemoveAdsHidesTheButton(string scene, string button)
	{
		Play.Open(scene);
		// Host.objects is searched because GameObject.Find cannot reach an inactive object, and
		// the reference is taken before the purchase hides the button.
		var removeAds = Host.objects.Find(o => o.name == button);
		// A purchase of any other sku leaves the button and the remove-ads pref untouched.
		Purchase("uatsg.other");
		Assert.True(removeAds.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt(MoPubAds._RemoveAdString));
		Purchase("uatsg.removeads");
		Assert.False(removeAds.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt(MoPubAds._RemoveAdString));
		Assert.True(Play.Logged("MoPubAds.destroyBanner"));
	}

	/// <summary>The billing stand-in never reports a purchase; the test raises its event as a store would.</summary>
	static void Purchase(string sku)
	{
		// Reads the private static event's delegate and invokes it with the sku, so every
		// subscribed handler runs as on a real purchase.
		var handlers = typeof(IAPPlugin).GetField("onPurchaseSuccessfullEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		((Action<string>)handlers)(sku);
	}
}
