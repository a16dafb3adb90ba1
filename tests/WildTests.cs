/*
 * Drives the wild mode end to end by loading the game's scenes and pressing its buttons through
 * their handlers. Open stores the PlayerPrefs the level reads (mode, level, chosen snake, tutorial
 * flag) and only then loads Wild_Game. Play continues past the objective dialog and the HUD's
 * one-second delay, then returns the player script. Each test moves objects, advances the clock
 * and checks the game manager's dialogs, HUD, score, prefs and the scene it switches to.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The wild level ("Wild_Game") through the scene the example builds: level 1 holds a Tiger 30 ahead of the spawn.</summary>
public class WildTests : GameTest
{
	/// <summary>
	/// A null snake leaves SelectedCArs as an earlier scene saved it; tutorialSeen false leaves
	/// Tutorial_Wild untouched, so the tutorial shows.
	/// </summary>
	static GameManager Open(string snake = "Snake_1", int level = 1, bool tutorialSeen = true)
	{
		PlayerPrefs.SetString("Mode", "wild");
		PlayerPrefs.SetInt("Level", level);
		if (snake != null) PlayerPrefs.SetString("SelectedCArs", snake);
		if (tutorialSeen) PlayerPrefs.SetInt("Tutorial_Wild", 1);
		Load("Wild_Game");
		return Scenes.Get<GameManager>("GameManager");
	}

	/// <summary>The level once the objective's OK and the second after it have passed.</summary>
	static PlayerScript Play(string snake = "Snake_1", int level = 1)
	{
		var gm = Open(snake, level);
		// On level 1 the objective dialog appears 6 s after load, so 6.1 s is just past it; 1.1 s
		// after OK, the HUD is up.
		Engine.Run(6.1f, 0.05f);
		gm.Objective_Dialog_okBtn_ClickListener();
		Engine.Run(1.1f, 0.05f);
		return gm.Player_.GetComponent<PlayerScript>();
	}


	[Fact]
	public void Start_TutorialThenObjectiveAfterItsDelay_OkBringsTheSnakeAndHud()
	{
		// With the tutorial unseen, it shows at once and its flag is saved immediately. The
		// Level-1 container stays inactive until the tutorial's OK.
		var gm = Open(tutorialSeen: false);
		Assert.True(gm.TutorialDialogue.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial_Wild"));
		Assert.True(gm.TigerTarget.activeSelf);
		Assert.Equal("/ 1", gm.Objectives_Count.text);
		Assert.Contains("Tiger", gm.Start_Objective_Text.text);
		Assert.False(Scenes.Get("Level-1").activeSelf);

		gm.TutorialOk_Button();
		Assert.True(Scenes.Get("Level-1").activeSelf);
		// The dialog is hidden at 5.9 s and shown at 6.1 s.
		Engine.Run(5.9f, 0.05f);
		Assert.False(gm.ObjectiveDialogue.activeSelf);
		Engine.Run(0.2f, 0.05f);
		Assert.True(gm.ObjectiveDialogue.activeSelf);

		// OK removes the intro camera within a frame, enables the player and joystick, and starts
		// a camera fade. The rest of the HUD, including the Tiger marker, follows a second later,
		// by which time the fade object is inactive.
		gm.Objective_Dialog_okBtn_ClickListener();
		Engine.Frame(0.05f);
		Assert.Null(Engine.Find("IntroCamera1"));
		Assert.True(gm.Player_.activeSelf && gm.Player_.GetComponent<PlayerScript>().enabled);
		Assert.True(gm.JoyStick_obj.activeSelf);
		Assert.True(Scenes.Get<iTween>("iTween Camera Fade").amount > 0);
		Assert.False(gm.ObjectiveDialogue.activeSelf);
		Assert.False(gm.Time_.activeSelf);
		Engine.Run(1, 0.05f);
		Assert.All(new[] { gm.Time_, gm.Score_, gm.PAuseBtn, gm.AttackBtn, gm.Target, gm.MapMini, gm.RunBtn, Scenes.Get("TigerMarker") },
			g => Assert.True(g.activeSelf));
		Assert.False(Scenes.Get("iTween Camera Fade").activeSelf);
	}

	[Fact]
	public void LaterPlays_SkipTheTutorial_AndOpenTheLevelsContainerSpawnAndTarget()
	{
		// Level 3 enables only its own container, places the player at Spawn-3 and shows
		// CrocoTarget instead of TigerTarget. Its objective dialog comes after 5 s rather than 6.
		var gm = Open(level: 3);
		Assert.False(gm.TutorialDialogue.activeSelf);
		Assert.True(Scenes.Get("Level-3").activeSelf);
		Assert.False(Scenes.Get("Level-1").activeSelf);
		Assert.Equal(Scenes.Get("Spawn-3").transform.position, gm.Player_.transform.position);
		Assert.True(gm.CrocoTarget.activeSelf);
		Assert.False(gm.TigerTarget.activeSelf);
		Engine.Run(4.9f, 0.05f);
		Assert.False(gm.ObjectiveDialogue.activeSelf);
		Engine.Run(0.2f, 0.05f);
		Assert.True(gm.ObjectiveDialogue.activeSelf);
	}

	[Fact]
	public void TheChosenSnakeAndSkinPlayTheLevel()
	{
		// The snake and skin chosen in CarChooseScene 1 are saved there. Reloading that scene and
		// passing null to Play keeps the choice, so the level shows Snake2 with the Snake_2_Green
		// material.
		Load("CarChooseScene 1");
		Scenes.Get<ModeSelection>("ModeSelection").SnakeSelect("Snake_2");
		Scenes.Get<Items_>("Snake_2_Green").Button_Click();
		Load("CarChooseScene 1");
		var ps = Play(snake: null);
		Assert.True(ps.Snake2.activeSelf);
		Assert.False(ps.Snake1.activeSelf);
		Assert.Equal("Snake_2_Green", ps.Snake2_Body.GetComponent<SkinnedMeshRenderer>().material.name);
	}

	[Fact]
	public void WithNoSnakeTapped_TheLevelPlaysSnake_1()
	{
		// Choosing the mode alone reaches Levels_Wild 0.6 s later, and the level then falls back
		// to Snake_1.
		Load("CarChooseScene 1");
		Scenes.Get<ModeSelection>("ModeSelection").ModeSelect("wild");
		Engine.Run(0.6f, 0.05f);
		Assert.Equal("Levels_Wild", Scene);
		var ps = Play(snake: null);
		Assert.True(ps.Snake1.activeSelf);
		Assert.False(ps.Snake2.activeSelf);
	}

	[Fact]
	public void JoystickMovesAndTurnsTheSnake_SprintOutrunsTheWalkAndDrainsThePowerBar()
	{
		var ps = Play();
		var snake = ps.transform;
		// The joystick is held for one frame before the pointer moves, then pushed 150 straight
		// up.
		Input.mouseHeld = true;
		Engine.Frame();
		Input.mousePosition = new Vector3(0, 150);
		// Walking covers about 2 units along +z in a second, with no turn.
		Engine.Run(1);
		Assert.InRange(snake.position.z, 1.5f, 2.5f);
		Assert.Equal(0, snake.eulerAngles.y, 3);
		var walked = snake.position;
		// Sprinting covers about 5 in the next second and leaves the bar between 0.6 and 0.8.
		ps.Run_Btn();
		Engine.Run(1);
		Assert.InRange(snake.position.z - walked.z, 4.5f, 5.5f);
		Assert.InRange(ps.PowerBar.transform.localScale.x, 0.6f, 0.8f);
		// Pushing to (150, 150) asks for a 45 degree heading; after half a second the yaw is only
		// 20 to 40, so the turn is gradual.
		Input.mousePosition = new Vector3(150, 150);
		Engine.Run(0.5f);
		Assert.InRange(snake.eulerAngles.y, 20, 40);
		// Releasing the joystick stops the snake at once.
		Input.mouseHeld = false;
		Engine.Frame();
		var at = snake.position;
		Engine.Run(0.5f);
		Assert.Equal(at, snake.position);
	}

	[Fact]
	public void AnEmptyPowerBar_DropsToWalking_AndSprintWaits10s()
	{
		var ps = Play();
		var button = ps.PowerBtn.GetComponent<Image>();
		// Sprinting empties the bar within 3.5 s. Speed then drops back to 2, the button shows the
		// disabled sprite, and a new sprint is refused.
		ps.Run_Btn();
		Engine.Run(3.5f);
		Assert.Equal(2, ps.speed);
		Assert.Same(ps.PowerDisableSprite, button.sprite);
		ps.Run_Btn();
		Assert.Equal(2, ps.speed);
		// The 10 s wait ends between 12.9 s and 13.9 s after the sprint began. The bar has then
		// partly refilled, and sprint gives speed 5 again.
		Engine.Run(9.4f, 0.05f);
		Assert.Same(ps.PowerDisableSprite, button.sprite);
		Engine.Run(1, 0.05f);
		Assert.Same(ps.PowerEnableSprite, button.sprite);
		Assert.True(ps.PowerBar.transform.localScale.x > 0);
		ps.Run_Btn();
		Assert.Equal(5, ps.speed);
	}

	[Fact]
	public void AnimalStaysOutsideItsArea_WalksIn_AttacksEvery2s_AndKillsTheSnake()
	{
		// The Tiger waits idle at (0, 1, 30).
		var ps = Play();
		var tiger = Scenes.Get("Tiger").transform;
		var anim = tiger.GetComponent<Animation>();
		var sounds = Scenes.Get<SoundManager_>("SoundManager");
		Assert.Equal("idle", anim.playing);
		// With the snake 20 to the side, outside the Tiger's area, the Tiger only turns in place.
		ps.transform.position = new Vector3(20, 1, 30);
		Engine.Frame();
		var at = tiger.position;
		Engine.Run(0.5f);
		Assert.Equal(at, tiger.position);
		Assert.Equal("turn", anim.playing);

		// At 10 away it walks toward the snake, covering 0.5 to 3 units in a quarter second, and
		// stops to attack at a distance of about 6.
		ps.transform.position = new Vector3(0, 1, 20);
		Engine.Run(0.25f);
		Assert.Equal("walk", anim.playing);
		Assert.InRange(tiger.position.z, 27, 29.5f);
		for (int i = 0; i < 300 && anim.playing != "attack"; i++) Engine.Frame();
		Assert.InRange(Vector3.Distance(tiger.position, ps.transform.position), 5.9f, 6);
		Assert.Contains(sounds.Tiger_AttackSound, sounds.Self_AudioSource.played);
		// Each hit takes 0.2 from the health bar: 0.8 after the first, unchanged 1.9 s later, 0.6
		// by 2.1 s.
		var bar = ps.PlayerHealthBar.transform;
		Assert.Equal(0.8f, bar.localScale.x, 3);
		Engine.Run(1.9f);
		Assert.Equal(0.8f, bar.localScale.x, 3);
		Engine.Run(0.2f);
		Assert.Equal(0.6f, bar.localScale.x, 3);

		// Hits at 4, 6 and 8 s empty the bar, so by 8.1 s the snake is dead and the Tiger roars.
		// Three seconds later LEvelEnd opens, reporting GameOver.
		Engine.Run(6);
		Assert.True(ps.DieCheck);
		Assert.Contains("die", ps.Snake1.GetComponent<Animation>().started);
		Assert.Equal("roar", anim.playing);
		Engine.Run(3, 0.05f);
		Assert.Equal("LEvelEnd", Scene);
		Engine.Frame();
		Assert.Equal("GameOver", PlayerPrefs.GetString("LevelEnd"));
		Assert.True(Scenes.Get("GameOverText").activeSelf);
	}

	[Fact]
	public void AttackHurtsTheAnimalInTheRay_TheKillScoresAndWins()
	{
		var ps = Play();
		var gm = ps.GameManager_Instance;
		var tiger = Scenes.Get("Tiger");
		var health = tiger.GetComponent<Health>();
		// The Tiger is set 5 ahead, inside the attack ray.
		tiger.transform.position = new Vector3(0, 1, 5);
		ps.Attack_Btn();
		// The hit lands about 1 s after the press: health is still 1 at 0.9 s and 0.7 at 1.1 s,
		// and the enemy name then shows Tiger.
		Engine.Run(0.9f);
		Assert.Equal("attack", ps.Snake1.GetComponent<Animation>().playing);
		Assert.Contains(Scenes.Get<SoundManager_>("SoundManager").AttackSound1, Scenes.Get<AudioSource>("SoundManager").played);
		Assert.Equal(1, health.Health_Remaining);
		Engine.Run(0.2f);
		Assert.Equal(0.7f, health.Health_Remaining, 3);
		Assert.Equal("Tiger", Scenes.Get<Text>("EnemyName").text);

		// Two more attacks kill the Tiger. The kill adds 40 to the score, completes the one-Tiger
		// objective, flashes the text, slows time to 0.2 and switches to the second camera;
		// LEvelEnd follows.
		ps.Attack_Btn();
		Engine.Run(1.1f);
		ps.Attack_Btn();
		Engine.Run(1.1f);
		Assert.Equal("die", tiger.GetComponent<Animation>().playing);
		Assert.Equal("40", gm.scoretextmesh.text);
		Assert.Equal("1", gm.Total_Objectives.text);
		Assert.Equal("TIGER + 40", gm.flash_text.text);
		Assert.True(gm.flash_text.GetComponent<AnimateText>().enabled);
		Assert.Equal(0.2f, Time.timeScale);
		Assert.True(gm.PlayerSecondCam.GetComponent<Camera>().enabled);
		Assert.Equal("complete", PlayerPrefs.GetString("LevelEnd"));
		Engine.Run(3, 0.05f);
		Assert.Equal("LEvelEnd", Scene);
		Engine.Frame();
		Assert.True(Scenes.Get("CompleteText").activeSelf);
	}

	[Fact]
	public void AKillShortOfTheObjective_PlaysTheReplay_Level10WinsAt90()
	{
		var ps = Play();
		var gm = ps.GameManager_Instance;
		// Raising the static Tiger goal to 2 makes one kill fall short. The slow-motion replay
		// still runs, but LevelEnd is not set to complete, and after 2.8 s normal time, the
		// player, canvas and main camera return.
		GameManager.Objective_Tiger_Count = 2;
		gm.IncreaseCountValue("Tiger");
		Assert.Equal(0.2f, Time.timeScale);
		Assert.False(ps.enabled);
		Assert.False(gm.MainCanvas.activeSelf);
		Assert.True(gm.PlayerSecondCam.GetComponent<Camera>().enabled);
		Assert.NotEqual("complete", PlayerPrefs.GetString("LevelEnd"));
		Engine.Run(2.8f, 0.05f);
		Assert.Equal(1, Time.timeScale);
		Assert.True(ps.enabled && gm.MainCanvas.activeSelf && gm.PlayerMainCam.GetComponent<Camera>().enabled);

		// Level 10 hides TArget_parent and needs both a Gorilla and a Tiger. The Gorilla alone
		// neither completes it nor starts the replay; adding the Tiger makes 90 and completes it.
		gm = Open(level: 10);
		Assert.False(gm.TArget_parent.activeSelf);
		gm.IncreaseCountValue("Gorilla");
		Assert.Equal(1, Time.timeScale);
		Assert.NotEqual("complete", PlayerPrefs.GetString("LevelEnd"));
		gm.IncreaseCountValue("Tiger");
		Assert.Equal("90", gm.scoretextmesh.text);
		Assert.Equal("complete", PlayerPrefs.GetString("LevelEnd"));
	}

	[Fact]
	public void CameraButton_CyclesTheChosenSnakesViews()
	{
		var ps = Play("Snake_2");
		var follow = Scenes.Get<SmoothFollow>("PlayerCamera");
		// The first press moves the camera to view 1, and the third returns it to view 0, so the
		// views wrap after three presses.
		ps.switchcamra();
		Assert.Same(ps.Snake2Views[1].transform, follow.target);
		ps.switchcamra();
		ps.switchcamra();
		Assert.Same(ps.Snake2Views[0].transform, follow.target);
	}

	[Fact]
	public void PauseShowsAnAd_ResumeRestartAndHome()
	{
		var ps = Play();
		var gm = ps.GameManager_Instance;
		var hud = new[] { gm.Time_, gm.Score_, gm.JoyStick_obj, gm.AttackBtn, gm.PAuseBtn, gm.LifeBtn, gm.RunBtn, gm.MapMini };
		// Pausing disables the player, hides every HUD object, plays the click sound and shows one
		// "video" ad; resuming restores them all.
		gm.PauseBtnOnClickListener();
		Assert.False(ps.enabled);
		Assert.True(gm.PauseDialog.activeSelf);
		Assert.All(hud, g => Assert.False(g.activeSelf));
		Assert.Contains(gm.clickSound, gm.GetComponent<AudioSource>().played);
		Assert.Equal("video", Assert.Single(Advertisement.shown));

		gm.ResumeBtnOnClickListener();
		Assert.True(ps.enabled);
		Assert.False(gm.PauseDialog.activeSelf);
		Assert.All(hud, g => Assert.True(g.activeSelf));

		// Restart reloads Wild_Game and destroys the old manager, which Unity's overloaded bool
		// test reads as false.
		gm.RestartBtnOnClickListener();
		Engine.Frame();
		Assert.False(gm);
		Assert.Equal("Wild_Game", Scene);
		Scenes.Get<GameManager>("GameManager").HomeBtnOnClickListener();
		Engine.Frame();
		Assert.Equal("Home", Scene);
	}

	[Fact]
	public void TimerCountsTheMinutesDown_AndTimesUp()
	{
		var gm = Play().GameManager_Instance;
		var time = gm.Time_.GetComponent<Text>();
		// The timer shows minutes and seconds without zero padding; a minute later it reads 1 :
		// 59.
		Assert.Equal("2 : 59", time.text);
		Engine.Run(60.5f, 0.05f);
		Assert.Equal("1 : 59", time.text);
		// The loop allows up to 150 s for the countdown to reach 0 : 0 and open the end dialog; a
		// second later LEvelEnd opens with GameOverText.
		for (int i = 0; i < 3000 && !gm.EndDialogue.activeSelf; i++) Engine.Frame(0.05f);
		Assert.Equal("0 : 0", time.text);
		Assert.Contains("Time's Up", gm.EndDialogue.GetComponentInChildren<Text>().text);
		Assert.Equal(1, PlayerPrefs.GetInt("timeUp"));
		Engine.Run(1, 0.05f);
		Assert.Equal("LEvelEnd", Scene);
		Engine.Frame();
		Assert.True(Scenes.Get("GameOverText").activeSelf);
	}

	/// <summary>The Tiger, found first, is far; measured by its distance, the near Hyena would stay put.</summary>
	[Fact]
	public void EachAnimalIsMeasuredByItsOwnDistance()
	{
		Play();
		var hyena = new GameObject("Hyena") { layer = LayerMask.NameToLayer("wild") };
		// The Hyena is placed 15 ahead with the Tiger at 30. Within half a second it closes in
		// below z = 14, while the Tiger stays where it is.
		hyena.transform.position = new Vector3(0, 1, 15);
		hyena.AddComponent<BoxCollider>();
		hyena.AddComponent<Animation>();
		var animal = hyena.AddComponent<EnemyAnimals>();
		animal.Soundmanager_ = Scenes.Get("SoundManager");
		animal.AnimalImage = Scenes.Get("EnemyImage");
		animal.GlobalName = Scenes.Get<Text>("EnemyName");
		Engine.Run(0.5f);
		Assert.InRange(hyena.transform.position.z, 0, 14);
		Assert.Equal(new Vector3(0, 1, 30), Scenes.Get("Tiger").transform.position);
	}

	/// <summary>The ray has lost the Tiger, so the attack must not arm a hit on it once it is back in the ray.</summary>
	[Fact]
	public void AnAttackWithNothingAheadHurtsNoAnimalLater()
	{
		var ps = Play();
		var tiger = Scenes.Get("Tiger").transform;
		// One frame with the Tiger at 5 puts it in the ray, one frame at 40 takes it out, and only
		// then is the attack pressed.
		tiger.position = new Vector3(0, 1, 5);
		Engine.Frame();
		tiger.position = new Vector3(0, 1, 40);
		Engine.Frame();
		ps.Attack_Btn();
		Engine.Run(1.1f);
		tiger.position = new Vector3(0, 1, 5);
		Engine.Run(0.5f);
		Assert.Equal(1, tiger.GetComponent<Health>().Health_Remaining);
	}

	[Fact]
	public void ResumeShowsTheTargetAgain_ButNotOnLevel10()
	{
		// After resuming, level 10 keeps the Target hidden, matching its hidden TArget_parent.
		foreach (int level in new[] { 1, 10 })
		{
			var gm = Play(level: level).GameManager_Instance;
			gm.PauseBtnOnClickListener();
			gm.ResumeBtnOnClickListener();
			Assert.Equal(level != 10, gm.Target.activeSelf);
		}
	}
}
