/*
 * Checks the main menu through the shared Session host. Start sets the completed-level count and
 * opens the menu. Each test then sends handler messages or clicks and reads panels, interactable
 * flags and logged lines such as ads, analytics, sounds and scene loads from the output.
 */
using SupportService.Advertisement;
using UnityEngine;
using Xunit;

public class MenuTests : Session
{
	[Fact]
	public void M1_UnlocksFollowProgress()
	{
		// With 3 levels completed, levels up to 4 are open and 5 is locked. The league stays
		// locked until 10 levels are completed.
		Start(3);
		Do("send MainMenuHandler LevelMode");
		Assert.Contains("interactable=True", Do("show Level4"));
		Assert.False(On("Level4Lock"));
		Assert.Contains("interactable=False", Do("show Level5"));
		Assert.True(On("Level5Lock"));
		Assert.True(On("LeagueLock"));
		Start(10);
		Assert.False(On("LeagueLock"));
	}

	[Fact]
	public void M2_Navigation()
	{
		Start();
		Assert.Contains("MainMenuHandler plays click", Do("send MainMenuHandler Play"));
		Assert.True(On("ModePanel"));
		Do("send MainMenuHandler LevelMode");
		Assert.True(On("LevelSelection"));
		Do("send MainMenuHandler LevelFunction 1");
		Assert.True(On("PlayerSelection"));
		Do("send MainMenuHandler PlayerSelectionFunction 0");
		Assert.False(On("PlayerSelection"));
		Assert.True(On("LevelSelection"));
		// Each back button must close player selection. Every one except PowerUpsBack also plays
		// the click sound and logs the exit ad.
		foreach (var back in new[] { "selectionback", "Back", "PowerUpsBack" })
		{
			Do("send MainMenuHandler LevelFunction 1");
			var said = Do("send MainMenuHandler " + back);
			Assert.False(On("PlayerSelection"));
			Assert.Equal(back != "PowerUpsBack", said.Contains("plays click") && said.Contains("Ads: OnExit"));
		}
		Assert.Contains("Ads: OnExit", Do("send MainMenuHandler LevelBack"));
		Assert.False(On("LevelSelection"));
		Assert.True(On("ModePanel"));
		Assert.Contains("Ads: OnExit", Do("send MainMenuHandler ModeBack"));
		Assert.False(On("ModePanel"));
	}

	[Fact]
	public void M3_StartLevelOnlyWhenUnlocked()
	{
		// With 1 level completed, level 3 is refused without loading any scene, while level 2
		// starts the cutscene scene and logs its analytics.
		Start(1);
		var locked = Do("send MainMenuHandler LeagueMode 3");
		Assert.Contains("League plays leagueLocked", locked);
		Assert.DoesNotContain("Loaded", locked);
		var open = Do("send MainMenuHandler LeagueMode 2");
		Assert.Contains("League plays leagueStart", open);
		Assert.Contains("Analytics: LevelStart GrandLeague", open);
		Assert.Contains("Loaded scene MainScene", open);
	}

	[Fact]
	public void M5_BackFromNextAndRatePrompt()
	{
		Start(9);
		// Each tuple is (level, rate answer). An empty answer means no rate prompt is expected.
		// Levels 5 and 10 show the prompt and level 4 does not.
		foreach (var (level, answer) in new[] { (4, ""), (5, "RateYesC"), (10, "RateNo") })
		{
			// Ending the cutscene and running one frame puts the game in play before Next is sent.
			Do("send MainMenuHandler LeagueMode " + level, "send CutSceneEnd LoadSceneFunction", "frames 1");
			Assert.Contains("Ads: OnSettings", Do("send MainManger Next"));
			Assert.True(On("LevelSelection") && !On("PlayerSelection"));
			Assert.Equal(answer != "", On("RATEpANEL"));
			if (answer == "") continue;
			var said = Do("send MainMenuHandler " + answer);
			// Only the yes answer opens the rating link, and both answers close the prompt.
			Assert.Equal(answer == "RateYesC", said.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.game"));
			Assert.False(On("RATEpANEL"));
		}
	}

	[Fact]
	public void M6_Popups()
	{
		Start();
		// Each tuple is (open message, panel, popup name, link fragment).
		foreach (var (open, panel, name, page) in new[] { ("RateUs", "RatePanel", "Rate", "details?id=com.example.game"),
			("MoreGames", "MorePanel", "More", "developer?id="), ("PrivacyPolicy", "PrivacyPanel", "Privacy", "/privacy/"),
			("greenArrow", "NewGamePanel", "NewGame", "details?id=com.samplestudio") })
		{
			Do("send MainMenuHandler " + open);
			Assert.True(On(panel));
			// PopNo and PopYes act only when the name matches, so "Other" must leave the panel
			// open.
			Do("send MainMenuHandler PopNo Other No", "send MainMenuHandler PopYes Other Yes");
			Assert.True(On(panel));
			Do("send MainMenuHandler PopNo " + name + " No");
			Assert.False(On(panel));
			Do("send MainMenuHandler " + open);
			// Yes with the matching name opens a link containing the fragment and closes the
			// panel.
			Assert.Contains(page, Do("send MainMenuHandler PopYes " + name + " Yes"));
			Assert.False(On(panel));
		}
	}

	[Fact]
	public void M7_Exit()
	{
		Start();
		Do("send MainMenuHandler Exit");
		Assert.True(On("ExitPanel"));
		Assert.Contains("Ads: OnExit", Do("send MainMenuHandler No"));
		Assert.False(On("ExitPanel"));
		Assert.Contains("Application.Quit", Do("send MainMenuHandler Yes"));
	}

	[Fact]
	public void M8_Quality()
	{
		Start();
		Do("send MainMenuHandler QualitySettingFunction 2");
		Assert.Equal(2, QualitySettings.level);
	}

	[Fact]
	public void M9_Tutorial()
	{
		Start();
		Assert.Contains("Loaded scene TutorialScene", Do("send MainMenuHandler TutorialFunction"));
	}

	[Fact]
	public void M10_RemoveAdsStoredOnlyWhenPaid()
	{
		Start();
		// Without payment the click stores nothing. Buying directly in code stores nothing either.
		// Only the paid click path writes "true".
		Do("click RemoveAds");
		Assert.Equal("", PlayerPrefs.GetString("RemoveAds"));
		AdsController.answerPaid = true;
		AdsController.Instance.BuyProduct("remove_ads");
		Assert.Equal("", PlayerPrefs.GetString("RemoveAds"));
		Do("click RemoveAds");
		Assert.Equal("true", PlayerPrefs.GetString("RemoveAds"));
	}

	[Fact]
	public void M11_Consent()
	{
		foreach (var answer in new[] { "Yes", "No" })
		{
			Start();
			// The bool is printed as True or False, so each answer logs its own consent value
			// before the popup closes.
			Assert.Contains("Ads: SetConsent " + (answer == "Yes"), Do("click Consent" + answer));
			Assert.False(On("ConsentPopUp"));
		}
		Start();
		Assert.Contains("Ads: ShowPrivacyPolicy", Do("click Consentprivacy"));
	}

	[Fact]
	public void M12_Info()
	{
		Start();
		// InfoClicked toggles the named detail: the first call shows it and the second hides it.
		Do("send InfoPanel InfoClicked Detail");
		Assert.True(On("Detail"));
		Do("send InfoPanel InfoClicked Detail");
		Assert.False(On("Detail"));
		Do("send InfoPanel hide");
		Assert.False(On("InfoPanel"));
	}

	[Fact]
	public void B1_CutsceneShowsHeroAndMission()
	{
		Start(10);
		// The hero chosen before the league level is the one shown, at x = level × 100, with that
		// level's mission and scene camera.
		Do("send MainMenuHandler PlayerSelectionFunction 3", "send MainMenuHandler LeagueMode 7");
		Assert.Contains("Hero3 active at (700.00", Do("show Hero3"));
		Assert.False(On("Hero0"));
		Assert.True(On("Mission7") && On("SceneCamera7") && !On("Mission6"));
	}

	[Fact]
	public void M4_ChosenHeroEverywhere()
	{
		// With 2 levels completed, hero 2 can be chosen and hero 3 cannot. Hero 2 then carries its
		// power set, Smashing without ThirdPower, into play.
		Start(2);
		Do("send MainMenuHandler LevelFunction 1");
		Assert.Contains("interactable=True", Do("show Hero2"));
		Assert.Contains("Hero3 is not interactable", Do("click Hero3"));
		Assert.Contains("Loaded scene MainScene", Do("click Hero2"));
		Assert.True(On("Hero2") && !On("Hero0"));
		Do("send CutSceneEnd LoadSceneFunction");
		Assert.True(On("Hero2") && On("Smashing") && !On("ThirdPower"));
	}

	[Fact]
	public void B2_BriefingTypedThenPausedUntilOk()
	{
		Start();
		Do("send MainMenuHandler LeagueMode 1");
		// Within 190 frames the briefing types 26 letters, each with a sound, and then pauses time
		// until OK is clicked.
		Assert.Contains("PlayingText plays letter (x26)", Do("frames 190"));
		Assert.Contains("text=Mission 1: beat the Cowboy", Do("show BriefingText"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("Loaded scene GamePlay", Do("click OkButton"));
		Assert.Equal(1f, Time.timeScale);
		Start();
		// Ending the cutscene after 150 frames, before the briefing pauses, loads GamePlay with
		// time still running.
		Do("send MainMenuHandler LeagueMode 1", "frames 150");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("Loaded scene GamePlay", Do("send CutSceneEnd LoadSceneFunction"));
	}
}
