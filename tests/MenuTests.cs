/*
 * Drives the splash screen, main menu, mission selection and level selection through the game's
 * command runner. It checks what each screen shows, what it stores in PlayerPrefs and what it
 * writes to the captured console. Every test starts from Play.Open, which wipes PlayerPrefs and
 * resets the shared game statics. So the expected money, unlocks and defaults are those of a first
 * run, unless the optional setup action seeds other values before the scene loads. Screens are
 * told apart by which named objects GameObject.Find can reach, since it only finds active ones.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashLoadsTheMainMenuAfterTwoSeconds()
	{
		Play.Open("SplashScreen");
		// The splash switches scenes between 1.9 s and 2.1 s, so the first wait stops just short
		// of the switch and the second crosses it.
		Play.Do("wait 1.9");
		Assert.Null(Play.Find("MainMenuScript"));
		Play.Do("wait 0.2");
		Assert.NotNull(Play.Find("MainMenuScript"));
	}

	[Fact]
	public void MainMenuOpensWithAdsMoneyAndSignIn()
	{
		Play.Open("MainMenu");
		// On a first run the menu stores 500 as the starting money.
		Assert.Equal(500, PlayerPrefs.GetInt("pricemoney"));
		// Logged matches a substring of the whole output, so the newlines here also check that the
		// three ad calls come in this order on consecutive lines.
		Assert.True(Play.Logged("MoPubAds.initBanner banner-ad-unit bottom\nMoPubAds.showBanner\nMoPubAds.loadAd interstitial-on-start"));
		Assert.True(Play.Logged("GooglePlugin.SignIn"));
		Assert.True(Play.Logged("LogScreen Main Menu"));
		Assert.NotNull(Play.Find("removeads_Button"));
		Assert.Null(Play.Find("MissionSelection_UI"));
	}

	[Fact]
	public void MainMenuKeepsEarnedMoneyAndHidesRemovedAds()
	{
		Play.Open("MainMenu", () =>
		{
			// These values are seeded before the scene loads, so the menu must keep an existing
			// balance instead of resetting it to 500.
			PlayerPrefs.SetInt("pricemoney", 1200);
			PlayerPrefs.SetInt(MoPubAds._RemoveAdString, 1);
		});
		Assert.Equal(1200, PlayerPrefs.GetInt("pricemoney"));
		Assert.Null(Play.Find("removeads_Button"));
	}

	[Fact]
	public void NextFromTheGameOverDialogOpensOnMissionSelection()
	{
		// With goToHome false the menu skips its own panel and opens straight on mission
		// selection, with its camera and script disabled.
		Play.Open("MainMenu", () => GameConstants.goToHome = false);
		Assert.NotNull(Play.Find("MissionSelection_UI"));
		Assert.Null(Play.Find("MM_UI"));
		Assert.False(Play.Get<Camera>("MainMenuScript").enabled);
		Assert.False(Play.Get<MainMenuScript>("MainMenuScript").enabled);
	}

	[Fact]
	public void MainMenuButtons()
	{
		Play.Open("MainMenu");
		Play.Do("click MainMenuScript MoreApps_Button_OnClick");
		Assert.True(Play.Logged("OpenURL market://search?q=pub:"));
		Play.Do("key Escape");
		Assert.NotNull(Play.Find("ExitDialogue"));
		// Escape both opens the exit dialog and shows the start interstitial.
		Assert.True(Play.Logged("showAd interstitial-on-start"));
		Play.Do("click MainMenuScript Exit_No_OnClick");
		Assert.Null(Play.Find("ExitDialogue"));
		Play.Do("click MainMenuScript Next_Button_OnClick");
		Assert.NotNull(Play.Find("MissionSelection_UI"));
		Assert.Null(Play.Find("MM_UI"));
		Assert.False(Play.Get<Camera>("MainMenuScript").enabled);
		Assert.False(Play.Get<MainMenuScript>("MainMenuScript").enabled);
		Play.Do("click MainMenuScript Exit_Yes_OnClick");
		Assert.True(Host.quit);
	}

	[Fact]
	public void MissionSelectionChoosesTheTheme()
	{
		Play.Open("MainMenu", () => PlayerPrefs.SetInt("pricemoney", 700));
		Play.Do("click MainMenuScript Next_Button_OnClick");
		// Mission selection defaults to the forest theme and shows the stored money as its cash
		// text.
		Assert.Equal("forest", PlayerPrefs.GetString("newmission"));
		Assert.Equal("700", Play.Get<Text>("totalCash").text);
		Play.Do("click MissionSelection_UI MissionPressButton_Onclick desert");
		Assert.Equal("desert", PlayerPrefs.GetString("newmission"));
		Play.Do("click MissionSelection_UI NextButton_OnClick");
		Assert.NotNull(Play.Find("LS_UI"));
		Assert.Null(Play.Find("MissionSelection_UI"));
		// Escape on level selection goes back to mission selection, whose Back button then returns
		// to the main menu.
		Play.Do("key Escape", "click MissionSelection_UI BackButton_OnClick");
		Assert.NotNull(Play.Find("MM_UI"));
		Assert.Null(Play.Find("MissionSelection_UI"));
		Play.Do("key Escape");
		Assert.NotNull(Play.Find("ExitDialogue"));
		// Back on the main menu, the menu camera is enabled again.
		Assert.True(Play.Get<Camera>("MainMenuScript").enabled);
	}

	[Theory]
	[InlineData(3, "rankSprite2")]
	[InlineData(10, "rankSprite5")]
	public void RankFollowsTheUnlockedLevel(int unlockLevel, string rank)
	{
		Play.Open("MainMenu", () => PlayerPrefs.SetInt("unlocklevel", unlockLevel));
		Play.Do("click MainMenuScript Next_Button_OnClick");
		// The rank image shows the same sprite on mission and level selection: unlock level 3
		// gives rankSprite2 and unlock level 10 gives rankSprite5.
		Assert.Equal(rank, Play.Get<Image>("rankImage").sprite.name);
		Play.Do("click MissionSelection_UI NextButton_OnClick");
		Assert.Equal(rank, Play.Get<Image>("rankImage").sprite.name);
	}

	[Fact]
	public void LevelSelectionLoadsTheChosenLevel()
	{
		Play.Open("MainMenu");
		Play.Do("click MainMenuScript Next_Button_OnClick", "click MissionSelection_UI MissionPressButton_Onclick desert", "click MissionSelection_UI NextButton_OnClick");
		Assert.NotNull(Play.Find("desertMission"));
		Assert.Null(Play.Find("forestMission"));
		Assert.Equal("desert_level_image1", Play.Get<Image>("currentLevelImage").sprite.name);
		// On a first run the three first-mission keys sum to 3, and mission_level is 1.
		Assert.Equal(3, PlayerPrefs.GetInt("m_forest1") + PlayerPrefs.GetInt("m_desert1") + PlayerPrefs.GetInt("m_snow1"));
		Assert.Equal(1, PlayerPrefs.GetInt("mission_level"));
		Play.Do("click LS_UI LevelNumber_Selected 1", "click LS_UI Select_Button_OnClick");
		// Level 1 of the desert mission maps to LevelNo 4.
		Assert.Equal(4, GameConstants.LevelNo);
		Play.Do("wait 2");
		// Two seconds into loading three dots show and the fourth does not; the gameplay scene is
		// logged after four seconds.
		Assert.NotNull(Play.Find("loadingDot3"));
		Assert.Null(Play.Find("loadingDot4"));
		Play.Do("wait 2");
		Assert.True(Play.Logged("Scene GamePlay"));
		Assert.True(Play.Logged("GamePlay Level: 4"));
	}

	[Fact]
	public void LockedLevelOpensTheLockedDialog()
	{
		Play.Open("MainMenu");
		Play.Do("click MainMenuScript Next_Button_OnClick", "click MissionSelection_UI NextButton_OnClick", "click LS_UI LevelNumber_Selected 2");
		// Level 2 of forest is locked on a first run, so Select opens the locked dialog and no
		// Loading object appears.
		Assert.Equal("forest_level_image2", Play.Get<Image>("currentLevelImage").sprite.name);
		Assert.NotNull(Play.Find("lockImage"));
		Play.Do("click LS_UI Select_Button_OnClick");
		Assert.NotNull(Play.Find("lockedDialog"));
		Assert.Null(Play.Find("Loading"));
		Play.Do("click LS_UI Ok_Button_OnClick");
		Assert.Null(Play.Find("lockedDialog"));
	}

	[Fact]
	public void EscapeFromLevelSelectionReturnsToMissionSelection()
	{
		Play.Open("MainMenu");
		Play.Do("click MainMenuScript Next_Button_OnClick", "click MissionSelection_UI NextButton_OnClick", "key Escape");
		Assert.NotNull(Play.Find("MissionSelection_UI"));
		Assert.Null(Play.Find("LS_UI"));
		// Escape from level selection leaves the main menu's camera and script disabled, unlike
		// Back from mission selection.
		Assert.False(Play.Get<Camera>("MainMenuScript").enabled);
		Assert.False(Play.Get<MainMenuScript>("MainMenuScript").enabled);
	}
}
