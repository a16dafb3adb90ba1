/*
 * Tests the menu scenes: "Home", the snake, mode and skin choice in "CarChooseScene 1", the two
 * level-select scenes and the "LEvelEnd" result screen. Every test first writes the PlayerPrefs a
 * scene reads, then loads it, then calls its button handlers directly. The effects are read back
 * from PlayerPrefs, the active Scene, and the lists the Advertisement and Application classes keep
 * of shown ads and opened URLs. Scene changes requested by a button happen only after one
 * Engine.Frame, so each test checks the old scene, runs a frame, then checks the new one.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Menu click sounds are played through the main camera's AudioSource, whose played list
	/// records them.
	/// </summary>
	static AudioSource CameraSound => Camera.main.GetComponent<AudioSource>();

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void PlayClicksShowsLoadingAndAdThenLoadsChooseScreen(bool adReady)
	{
		Load("Home");
		Advertisement.ready = adReady;
		var menu = Scenes.Get<MainMenu>("MainMenu");
		var sound = CameraSound;
		menu.PlayButton_OnClickListener();
		Assert.Contains(menu.clickSound, sound.played);
		Assert.True(Shown("Loading"));
		// Only a ready ad is shown. With ready false the shown list stays empty, and the scene
		// still loads.
		Assert.Equal(adReady ? new[] { "video" } : new string[0], Advertisement.shown);
		Engine.Frame();
		Assert.Equal("CarChooseScene 1", Scene);
	}

	[Fact]
	public void LinksOpenTheirUrls()
	{
		Load("Home");
		var menu = Scenes.Get<MainMenu>("MainMenu");
		menu.MoreButton_OnClickListener();
		Assert.Contains(menu.clickSound, CameraSound.played);
		menu.RateUS();
		menu.privacy_policy();
		menu.PopUpButton();
		// More apps comes first, then rate us. All four buttons must open distinct http links, and
		// only the first two are checked by value.
		Assert.Equal(new[] { AdNetwork.moreAppsLink(), AdNetwork.rateUsLink() }, Application.openedURLs.Take(2));
		Assert.Equal(4, Application.openedURLs.Distinct().Count(u => u.StartsWith("http")));
	}

	[Fact]
	public void FeedbackOpensAMail()
	{
		Load("Home");
		Scenes.Get<MainMenu>("MainMenu").FeedbackButton_OnClickListener();
		// Exactly one URL is opened, and it is a mail link.
		Assert.StartsWith("mailto:", Assert.Single(Application.openedURLs));
	}

	[Fact]
	public void ExitDialogNoHidesItYesQuits()
	{
		Load("Home");
		var menu = Scenes.Get<MainMenu>("MainMenu");
		// No hides the exit dialog without quitting. Only Yes sets quitRequested.
		menu.Exit_NoButton_OnClickListener();
		Assert.False(Shown("ExitDialog"));
		Assert.False(Application.quitRequested);
		menu.Exit_YesButton_OnClickListener();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void SnakeChoiceIsSaved()
	{
		Load("CarChooseScene 1");
		var modes = Scenes.Get<ModeSelection>("ModeSelection");
		modes.SnakeSelect("Snake_2");
		Assert.Equal("Snake_2", PlayerPrefs.GetString("SelectedCArs"));
		modes.SnakeSelect("Snake_1");
		Assert.Equal("Snake_1", PlayerPrefs.GetString("SelectedCArs"));
	}

	[Theory]
	[InlineData("wild", "Levels_Wild")]
	[InlineData("critter", "Levels_Criters")]
	[InlineData("Wild", "CarChooseScene 1")]
	public void ModeChoiceLoadsItsLevelSelectAfterHalfASecond(string mode, string scene)
	{
		Load("CarChooseScene 1");
		var modes = Scenes.Get<ModeSelection>("ModeSelection");
		modes.ModeSelect(mode);
		Assert.Contains(modes.Click_Sound, modes.GetComponent<AudioSource>().played);
		Assert.True(Shown("Loading_image"));
		// Nothing happens at 0.4 s. By 0.6 s the ad has been shown and the level select is loaded,
		// so the delay falls between the two.
		Engine.Run(0.4f, 0.05f);
		Assert.Equal("CarChooseScene 1", Scene);
		Assert.Empty(Advertisement.shown);
		Engine.Run(0.2f, 0.05f);
		Assert.Equal(new[] { "video" }, Advertisement.shown);
		Assert.Equal(scene, Scene);
		if (scene == "CarChooseScene 1") Assert.True(Shown("Loading_image"));
	}

	[Fact]
	public void ItemsPreviewTheirSkin_FreeOnesApply_LockedOnesOnlyPreview()
	{
		Load("CarChooseScene 1");
		var body = Scenes.Get<Renderer>("Snake_1_Preview");
		// A free skin is both previewed on the model and saved as SkinColor, with one click sound.
		Scenes.Get<Items_>("Snake_1_Green").Button_Click();
		Assert.Equal("Snake_1_Green", body.material.name);
		Assert.Equal("Snake_1_Green", PlayerPrefs.GetString("SkinColor"));
		Assert.Single(Scenes.Get<AudioSource>("SoundManager").played);

		// A locked skin is only previewed. SkinColor keeps the green, and with no ad ready no
		// video is offered.
		Advertisement.ready = false;
		Scenes.Get<Items_>("Snake_1_Red").Button_Click();
		Assert.Equal("Snake_1_Red", body.material.name);
		Assert.Equal("Snake_1_Green", PlayerPrefs.GetString("SkinColor"));
		Assert.True(Shown("Snake_1_Red_Lock"));
		Assert.Empty(Advertisement.shown);
	}

	[Fact]
	public void CoinsBuyASkinForGood_TooFewLeaveItLocked()
	{
		// 400 coins are too few for the gold skin. 600 leaves 100 after the purchase, so the skin
		// costs 500.
		PlayerPrefs.SetFloat("total_cash", 400);
		Load("CarChooseScene 1");
		var gold = Scenes.Get<Items_>("Snake_1_Gold");
		gold.Button_Click();
		Assert.True(Shown("Snake_1_Gold_Lock"));
		Assert.Equal(400, PlayerPrefs.GetFloat("total_cash"));
		Assert.Equal("", PlayerPrefs.GetString("SkinColor"));

		PlayerPrefs.SetFloat("total_cash", 600);
		gold.Button_Click();
		Assert.False(Shown("Snake_1_Gold_Lock"));
		Assert.Equal(100, PlayerPrefs.GetFloat("total_cash"));
		Assert.Equal("100", Scenes.Get<Text>("CashText").text);
		Assert.Equal("Snake_1_Gold", PlayerPrefs.GetString("SkinColor"));

		Load("CarChooseScene 1");
		Assert.False(Shown("Snake_1_Gold_Lock"));
		// The purchase unlocks only Snake_1's gold. Snake_2's gold skin stays locked.
		Assert.True(Shown("Snake_2_Gold_Lock"));
		Scenes.Get<Items_>("Snake_1_Gold").Button_Click();
		// A bought skin costs nothing when chosen again after a reload.
		Assert.Equal(100, PlayerPrefs.GetFloat("total_cash"));
		Assert.Equal("Snake_1_Gold", PlayerPrefs.GetString("SkinColor"));
	}

	[Fact]
	public void FinishedVideoUnlocksASkinForGood_SkippedOrFailedDoesNot()
	{
		Load("CarChooseScene 1");
		var red = Scenes.Get<Items_>("Snake_1_Red");
		foreach (var result in new[] { ShowResult.Skipped, ShowResult.Failed })
		{
			// Each skipped or failed rewarded video is shown once under "rewardedVideoZone" and
			// leaves the skin locked, which gives 2 shows.
			Advertisement.result = result;
			red.Button_Click();
			Assert.True(Shown("Snake_1_Red_Lock"));
		}
		Assert.Equal(2, Advertisement.shown.Count(p => p == "rewardedVideoZone"));
		Assert.Equal("", PlayerPrefs.GetString("SkinColor"));

		Advertisement.result = ShowResult.Finished;
		red.Button_Click();
		Assert.False(Shown("Snake_1_Red_Lock"));
		Assert.Equal("Snake_1_Red", PlayerPrefs.GetString("SkinColor"));
		Load("CarChooseScene 1");
		Assert.False(Shown("Snake_1_Red_Lock"));
	}

	/// <summary>
	/// A level counts as locked while the first child of its button is active.
	/// </summary>
	static bool Locked(int level) => Scenes.Get("Level" + level).transform.GetChild(0).gameObject.activeSelf;

	[Theory]
	[InlineData("Levels_Wild", "Level", "Wild_Game")]
	[InlineData("Levels_Criters", "Level_criters", "GamePlay")]
	public void FirstVisitOpensLevel1_ItsButtonLoadsTheLevel_LockedLoadsNothing(string scene, string key, string level)
	{
		Load(scene);
		Assert.False(Locked(1));
		Assert.True(Locked(2));
		dynamic select = Scenes.Get("MissionSelection").GetComponent<MonoBehaviour>();
		// Pressing a locked level loads nothing, saves no level key and shows no loading screen.
		select.myBtnUpFunctions(2);
		Engine.Frame();
		Assert.Equal(scene, Scene);
		Assert.False(PlayerPrefs.HasKey(key));
		Assert.False(Shown("Loading"));

		select.myBtnUpFunctions(1);
		Assert.True(Shown("Loading"));
		Engine.Frame();
		// An open level saves its number under the mode's key before its scene loads.
		Assert.Equal(1, PlayerPrefs.GetInt(key));
		Assert.Equal(level, Scene);
	}

	[Theory]
	[InlineData("Levels_Wild", "unlocking_no_pref")]
	[InlineData("Levels_Criters", "unlocking_no_pref_criters")]
	public void SavedProgressOpensThoseLevels_BackLoadsHome(string scene, string key)
	{
		// A saved value of 3 opens levels 1 to 3 and leaves level 4 locked.
		PlayerPrefs.SetInt(key, 3);
		Load(scene);
		Assert.Equal(new[] { false, false, false, true }, Enumerable.Range(1, 4).Select(Locked));
		dynamic select = Scenes.Get("MissionSelection").GetComponent<MonoBehaviour>();
		select.BackButton_OnClickListener();
		Assert.True(Shown("Loading"));
		Engine.Frame();
		Assert.Equal("Home", Scene);
	}

	/// <summary>
	/// Prepares a result: a score of 42 and 50 coins, with the level and unlock count for the
	/// mode's keys. It then loads "LEvelEnd".
	/// </summary>
	static void Result(string mode, string end, int level, int unlocked)
	{
		bool wild = mode == "wild";
		PlayerPrefs.SetString("Mode", mode);
		PlayerPrefs.SetString("LevelEnd", end);
		PlayerPrefs.SetInt(wild ? "ScoreValue" : "ScoreValue_critters", 42);
		PlayerPrefs.SetInt(wild ? "Level" : "Level_criters", level);
		PlayerPrefs.SetInt(wild ? "unlocking_no_pref" : "unlocking_no_pref_criters", unlocked);
		PlayerPrefs.SetFloat("total_cash", 50);
		Load("LEvelEnd");
	}

	[Theory]
	[InlineData("wild", "unlocking_no_pref")]
	[InlineData("critter", "unlocking_no_pref_criters")]
	public void WinShowsScoreAndCoins_PaysAndOpensTheNextLevel(string mode, string key)
	{
		Result(mode, "complete", 2, 2);
		Assert.Equal("42", Scenes.Get<Text>("ScoreText").text);
		// A win pays 100 coins, so 50 becomes 150. Winning level 2 while 2 is the highest open
		// level raises the count to 3.
		Assert.Equal("150", Scenes.Get<Text>("CoinsText").text);
		Assert.Equal(150, PlayerPrefs.GetFloat("total_cash"));
		Assert.True(Shown("CompleteText"));
		Assert.False(Shown("GameOverText"));
		Assert.True(Shown("NextButton"));
		Assert.Equal(3, PlayerPrefs.GetInt(key));
	}

	[Theory]
	[InlineData("wild", "unlocking_no_pref")]
	[InlineData("critter", "unlocking_no_pref_criters")]
	public void LossShowsGameOverWithoutNextPayOrProgress(string mode, string key)
	{
		Result(mode, "GameOver", 2, 2);
		Assert.Equal("42", Scenes.Get<Text>("ScoreText").text);
		// A loss pays nothing, keeps the coins at 50 and leaves the unlock count at 2.
		Assert.Equal("50", Scenes.Get<Text>("CoinsText").text);
		Assert.True(Shown("GameOverText"));
		Assert.False(Shown("CompleteText"));
		Assert.False(Shown("NextButton"));
		Assert.Equal(2, PlayerPrefs.GetInt(key));
	}

	[Theory]
	[InlineData("wild", "unlocking_no_pref", 10, 10)]
	[InlineData("critter", "unlocking_no_pref_criters", 10, 10)]
	[InlineData("wild", "unlocking_no_pref", 2, 5)]
	public void ProgressStopsAt10_ReplayingAnEarlierLevelOpensNothing(string mode, string key, int level, int unlocked)
	{
		Result(mode, "complete", level, unlocked);
		Assert.Equal(unlocked, PlayerPrefs.GetInt(key));
	}

	[Fact]
	public void RateDialogOnEveryThirdResult_YesOpensTheRateLinkNoCloses()
	{
		Result("wild", "GameOver", 1, 1);
		// The rate dialog is shown on the first result. It then stays hidden on the next two loads
		// and returns on the third, covering the result dialog until answered.
		Assert.True(Shown("RateDialog"));
		Assert.False(Shown("Dialogue"));
		Scenes.Get<LevelCompleteScript>("LevelCompleteScript").RateDialogNoButton_NoButton_OnClickListener();
		Assert.False(Shown("RateDialog"));
		Assert.True(Shown("Dialogue"));

		Load("LEvelEnd");
		Assert.False(Shown("RateDialog"));
		Load("LEvelEnd");
		Assert.False(Shown("RateDialog"));
		Load("LEvelEnd");
		Assert.True(Shown("RateDialog"));
		Scenes.Get<LevelCompleteScript>("LevelCompleteScript").RateDialogYesButton_YesButton_OnClickListener();
		Assert.Equal(new[] { AdNetwork.rateUsLink() }, Application.openedURLs);
		// Yes opens the rate link and stores "rate" as 1.
		Assert.Equal(1, PlayerPrefs.GetInt("rate"));
		Assert.False(Shown("RateDialog"));
		Assert.True(Shown("Dialogue"));
	}

	[Theory]
	[InlineData("homeButton_OnClickListener", "wild", "Home")]
	[InlineData("RefreshButton_OnClickListener", "wild", "Wild_Game")]
	[InlineData("RefreshButton_OnClickListener", "critter", "GamePlay")]
	[InlineData("RefreshButton_OnClickListener", "", "LEvelEnd")]
	[InlineData("NextButton_OnClickListener", "wild", "CarChooseScene 1")]
	public void ResultButtonsLoadTheirScenes(string button, string mode, string scene)
	{
		Result(mode, "complete", 1, 1);
		var end = Scenes.Get<LevelCompleteScript>("LevelCompleteScript");
		var sound = CameraSound;
		// Buttons are reached by handler name through SendMessage, so one theory covers all of
		// them.
		end.SendMessage(button);
		Assert.Contains(end.clickSound, sound.played);
		Assert.True(Shown("Loading"));
		Engine.Frame();
		Assert.Equal(scene, Scene);
	}
}
