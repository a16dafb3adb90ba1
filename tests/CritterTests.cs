/*
 * Tests the critter level scene "GamePlay" from start to finish. Each test writes the PlayerPrefs
 * the scene reads and loads it. It then presses buttons by calling their handlers directly and
 * advances frames with Engine.Frame or Engine.Run. Finally it checks shown objects, texts,
 * cameras, time scale and saved prefs. Play has to come first, because the prefs must be in place
 * before Load builds the scene. Ok normally follows it: the first test shows the HUD and the snake
 * come on only once the objective dialog is dismissed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The critter level "GamePlay".</summary>
public class CritterTests : GameTest
{
	/// <summary>
	/// Sets the mode, the level number and the chosen snake before loading. Passing tutorialSeen
	/// false leaves the Tutorial_critter key unset, so the tutorial dialog appears first.
	/// </summary>
	static GameControllerScript Play(int level, bool tutorialSeen = true)
	{
		PlayerPrefs.SetString("Mode", "critter");
		PlayerPrefs.SetInt("Level_criters", level);
		PlayerPrefs.SetString("SelectedCArs", "Snake_1");
		if (tutorialSeen) PlayerPrefs.SetInt("Tutorial_critter", 1);
		Load("GamePlay");
		return Scenes.Get<GameControllerScript>("GameController");
	}

	static void Ok(GameControllerScript game)
	{
		// The frame after the click lets the scene's per-frame code react to the dismissed dialog
		// before the test checks anything.
		game.Objective_Dialog_okBtn_ClickListener();
		Engine.Frame();
	}

	/// <summary>The first critter of that name not caught yet.</summary>
	static GameObject Prey(string name) =>
		Scenes.Get("Critters").transform.Cast<Transform>().First(t => t.name == name && t.tag == "wild").gameObject;

	/// <summary>Puts the snake 3 behind the critter, facing it, and strikes.</summary>
	static void Catch(GameObject critter)
	{
		// Moves the snake 3 units toward -z from the critter. It then runs one frame so the new
		// position is in place before the strike, and two more frames for the catch to play out.
		Scenes.Get("Player").transform.position = critter.transform.position + new Vector3(0, 0, -3);
		Engine.Frame();
		Scenes.Get<PlayerScript1>("Player").Attack_Btn();
		Engine.Frame();
		Engine.Frame();
	}

	static string Text(string name) => Scenes.Get<Text>(name).text;

	[Fact]
	public void TutorialOnFirstPlayOnly_ThenObjective_OkShowsHudAndEnablesSnake()
	{
		// Level 1 with the tutorial unseen.
		var game = Play(1, false);
		Assert.True(Shown("TutorialDialogue"));
		Assert.False(Shown("ObjectiveDialogue"));
		game.TutorialOk_Button();
		Assert.True(Shown("ObjectiveDialogue"));
		// Level 1's objective is one chicken, which matches the "/ 1" counter checked next.
		Assert.Equal("Your family is Hungry!!!\nCatch the Chicken for them!", game.ObjectiveText.text);
		Assert.Equal("/ 1", Text("Objectives_Count"));
		Ok(game);
		Assert.False(Shown("ObjectiveDialogue"));
		Assert.All(new[] { "Score_", "Time_", "PauseBtn", "MapImage", "Target", "AttackBtn", "JoyStick", "Snake1" }, n => Assert.True(Shown(n)));
		Assert.True(Scenes.Get<PlayerScript1>("Player").enabled);

		// Reloading without resetting any prefs skips the tutorial, so the first TutorialOk_Button
		// must have stored that it was seen.
		Load("GamePlay");
		Assert.False(Shown("TutorialDialogue"));
		Assert.True(Shown("ObjectiveDialogue"));
	}

	[Fact]
	public void AttackCatchesChicken_AndWinsLevel1()
	{
		Ok(Play(1));
		var chicken = Scenes.Get("Chicken");
		// From this spot the strike reaches the chicken in this scene's layout, so no Catch helper
		// is needed.
		Scenes.Get("Player").transform.position = new Vector3(0, 1, 8);
		Engine.Frame();
		Scenes.Get<PlayerScript1>("Player").Attack_Btn();
		Engine.Frame();
		Assert.True(Scenes.Get<Camera>("CloseUpCamera").enabled);
		Assert.False(Scenes.Get<Camera>("PlayerCamera").enabled);
		Assert.False(chicken.GetComponent<RandomMove>().enabled);
		Assert.False(Scenes.Get<PlayerScript1>("Player").enabled);
		// A catch switches to the close-up camera, freezes the prey and the snake, and slows time
		// to 0.2.
		Assert.Equal(0.2f, Time.timeScale);

		Engine.Frame();
		Assert.Equal("death", chicken.GetComponent<Animation>().playing);
		Assert.True(chicken.transform.forward.z < -0.9f);
		Assert.Contains(Camera.main.GetComponent<AudioSource>().played, c => c.name == "chicken");
		// One chicken is worth 30. The same 30 is saved under ScoreValue_critters, and the level
		// is marked "complete".
		Assert.Equal("30", Text("ScoreText"));
		Assert.Equal("1", Text("Total_Objectives"));
		Assert.Equal(30, PlayerPrefs.GetInt("ScoreValue_critters"));
		Assert.Equal("complete", PlayerPrefs.GetString("LevelEnd"));
		Assert.Equal("Congratulations...\nMission Completed!!!", Text("DialogueText"));
		Engine.Run(5, 0.05f);
		// The result scene "LEvelEnd" loads once the win dialog has had its time.
		Assert.Equal("LEvelEnd", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void OneCatchShortDoesNotWin_ControlsComeBack_BumpingEnemyCatchesToo()
	{
		Ok(Play(2));
		var snake = Scenes.Get<PlayerScript1>("Player");
		Catch(Prey("Rabbit"));
		// Level 2 needs more than one rabbit. After the first, the score is 20 and LevelEnd stays
		// "empty", which means no result yet.
		Assert.Equal("1", Text("Total_Objectives"));
		Assert.Equal("20", Text("ScoreText"));
		Assert.Equal("empty", PlayerPrefs.GetString("LevelEnd"));
		Assert.False(Shown("Dialogue_"));
		// After about a second of game time the close-up ends and the controls, cameras and HUD
		// come back.
		Engine.Run(1.1f, 0.05f);
		Assert.True(snake.enabled && Shown("AttackBtn") && Shown("PauseBtn") && Shown("MapImage"));
		Assert.True(Scenes.Get<Camera>("PlayerCamera").enabled);

		var rabbit = Prey("Rabbit");
		// An "Enemy" tag makes a critter that the snake merely bumps count as a catch. The rabbit
		// is set 0.8 ahead on z so the overlap happens in the next frame.
		rabbit.tag = "Enemy";
		rabbit.transform.position = snake.transform.position + new Vector3(0, 0, 0.8f);
		Engine.Frame();
		Assert.Equal("death", rabbit.GetComponent<Animation>().playing);
		Assert.False(rabbit.GetComponent<RandomMove2>().enabled);
		// The tag drops to "Untagged" after the catch, so the same rabbit can't be counted twice.
		Assert.Equal("Untagged", rabbit.tag);
		Assert.False(snake.enabled);
		Assert.True(Scenes.Get<Camera>("CloseUpCamera").enabled);
		Assert.Equal(0.2f, Time.timeScale);
		Engine.Run(1.1f, 0.05f);
		Assert.True(snake.enabled);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Scenes.Get<Camera>("PlayerCamera").enabled);
		Assert.Contains(Camera.main.GetComponent<AudioSource>().played, c => c.name == "snake_bite");
	}

	[Fact]
	public void OverWaterTimeSlowsTo09_ThenEasesBackTo1_OffTheGroundsEdgeTheSnakeFallsFromRest()
	{
		Ok(Play(1));
		// Holding and then dragging down steers the snake over water. There time settles at 0.9,
		// and dragging up brings it back to 1.
		Input.mouseHeld = true;
		Engine.Frame();
		Input.mousePosition = new Vector3(0, -150);
		Engine.Run(1.5f, 0.05f);
		Assert.Equal(0.9f, Time.timeScale);
		Input.mousePosition = new Vector3(0, 150);
		Engine.Run(1.5f, 0.05f);
		Assert.Equal(1f, Time.timeScale);

		var snake = Scenes.Get("Player").transform;
		// z 97 is past the edge of the ground. Each 0.05 s frame must drop less than 1 unit, so
		// the snake falls from rest rather than dropping at once, and it ends below 0.5.
		snake.position = new Vector3(0, 1, 97);
		for (int i = 0; i < 30; i++)
		{
			float y = snake.position.y;
			Engine.Frame(0.05f);
			Assert.True(y - snake.position.y < 1);
		}
		Assert.True(snake.position.y < 0.5f);
	}

	[Fact]
	public void PauseResumeRestartHome_TimeUpFailsLevel()
	{
		var game = Play(1);
		Ok(game);
		var snake = Scenes.Get<PlayerScript1>("Player");
		game.PauseBtnOnClickListener();
		// Pausing stops time, hides the snake's controls and shows a "video" ad.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("PauseDialog"));
		Assert.False(snake.enabled || Shown("JoyStick") || Shown("Time_") || Shown("AttackBtn"));
		Assert.Contains("video", Advertisement.shown);
		game.ResumeBtnOnClickListener();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("PauseDialog"));
		Assert.True(snake.enabled && Shown("JoyStick") && Shown("Time_") && Shown("AttackBtn") && Shown("Target"));

		game.PauseBtnOnClickListener();
		// Restart loads "GamePlay" again with a new controller and time reset to 1.
		game.RestartBtnOnClickListener();
		Engine.Frame();
		var again = Scenes.Get<GameControllerScript>("GameController");
		Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
		Assert.Equal(1f, Time.timeScale);
		Assert.NotSame(game, again);
		Engine.Frame();
		Ok(again);
		// Level 1's timer runs out in just over a minute, so 60.5 s of frames end it as
		// "GameOver".
		Engine.Run(60.5f, 0.05f);
		Assert.Equal("GameOver", PlayerPrefs.GetString("LevelEnd"));
		Assert.Equal("Time's Up! Mission Failed.", Text("DialogueText"));
		Engine.Run(3, 0.05f);
		Assert.Equal("LEvelEnd", SceneManager.GetActiveScene().name);

		// A fresh level 1 is loaded only to test the home button.
		Play(1).HomeBtnOnClickListener();
		Engine.Frame();
		Assert.Equal("Home", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void Levels8To10_HideMapAndTarget_AndAreWonOnScore()
	{
		var game = Play(8);
		// Levels 8 to 10 are won on score instead of a critter count.
		Assert.Equal("Get 100 Score to Complete the Episode!!!", game.ObjectiveText.text);
		Ok(game);
		Assert.False(Shown("MapImage") || Shown("Target"));
		game.PauseBtnOnClickListener();
		game.ResumeBtnOnClickListener();
		Assert.False(Shown("MapImage") || Shown("Target"));

		Catch(Prey("Squirrel"));
		// A squirrel is worth 55. One gives 55, short of 100; a second gives 110, which completes
		// the level.
		Assert.Equal("55", Text("Total_Objectives"));
		Assert.Equal("empty", PlayerPrefs.GetString("LevelEnd"));
		Engine.Run(1.1f, 0.05f);
		Assert.True(Shown("AttackBtn"));
		Assert.False(Shown("MapImage"));
		Catch(Prey("Squirrel"));
		Assert.Equal("110", Text("Total_Objectives"));
		Assert.Equal("complete", PlayerPrefs.GetString("LevelEnd"));
	}
}
