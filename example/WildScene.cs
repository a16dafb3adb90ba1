// The host's part of Unity: "Wild_Game", as its scene file would hold it, and wild level 1 played
// as a player would.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// The GameManager with ten level containers (level 1's holds the Tiger and its area) and their
	/// spawns, the HUD and dialogs, the player with both snakes and its cameras, the joystick and
	/// the intro cameras. The ground's top is y = 0; the player spawns 1 above it, facing the Tiger
	/// 30 ahead.
	/// </summary>
	static void Wild()
	{
		// The main camera is not kept; the UI and player cameras are made further down.
		Cam("Main Camera", true);
		// A box 400 by 400 and 1 high, centred at y -0.5, so the ground's top is y 0.
		Box(Obj("Ground", new Vector3(0, -0.5f, 0)), new Vector3(400, 1, 400));

		// One SoundManager_ holds every clip and its own AudioSource; the player and the Tiger get
		// its object, the Tiger's Health the script.
		var sounds = Obj("SoundManager").AddComponent<SoundManager_>();
		sounds.Self_AudioSource = sounds.gameObject.AddComponent<AudioSource>();
		sounds.AttackSound1 = Clip("snake_attack1"); sounds.AttackSound2 = Clip("snake_attack2"); sounds.SnakeHiss = Clip("hiss");
		sounds.Tiger_AttackSound = Clip("tiger_attack"); sounds.Tiger_DeathSound = Clip("tiger_death");
		sounds.GorillaSound = Clip("gorilla"); sounds.CrocodileSound = Clip("crocodile"); sounds.BuffalloSound = Clip("buffalo");
		sounds.HyenaSound = Clip("hyena"); sounds.GiraffeSound = Clip("giraffe"); sounds.ZabiSound = Clip("zebra");
		sounds.CheetahSound = Clip("cheetah"); sounds.Click_Sound_ = Clip("click");

		var gm = Obj("GameManager").AddComponent<GameManager>();
		gm.gameObject.AddComponent<AudioSource>();
		gm.clickSound = Clip("click");
		// Each level container sits under the GameManager, and spawn i goes at x = 20 * i, y 1:
		// Spawn-1 at (0, 1, 0), 30 short of the Tiger, Spawn-10 at x 180.
		var levels = new GameObject[10];
		gm.LevelPositions = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			levels[i] = Obj("Level-" + (i + 1), gm.gameObject, false);
			gm.LevelPositions[i] = Obj("Spawn-" + (i + 1), new Vector3(20 * i, 1, 0));
		}

		var canvas = gm.MainCanvas = Obj("Canvas");
		gm.Time_ = Obj("Time", canvas, false);
		gm.Time_.AddComponent<Text>();
		gm.Time_.AddComponent<Timer>().game_Controller = gm.gameObject;
		gm.Score_ = Obj("Score", canvas, false);
		gm.scoretextmesh = Txt("ScoreValue", gm.Score_);
		gm.PAuseBtn = Obj("PauseButton", canvas, false);
		gm.AttackBtn = Obj("AttackButton", canvas, false);
		gm.LifeBtn = Obj("LifeButton", canvas, false);
		gm.RunPower = Obj("RunPower", canvas, false);
		gm.RunBtn = Obj("RunButton", canvas, false);
		gm.CamBtn = Obj("CameraButton", canvas);
		gm.MapMini = Obj("MiniMap", canvas, false);
		gm.Target = Obj("Target", canvas, false);
		gm.Objectives_Count = Txt("ObjectiveGoal", gm.Target);
		gm.Total_Objectives = Txt("ObjectiveDone", gm.Target);
		// Targets holds one target object per animal; the fields keep their own names, so the
		// zebra's is ZabiTarget and the gazelle's StagTarget.
		var targets = gm.TArget_parent = Obj("Targets", gm.Target);
		gm.TigerTarget = Obj("TigerTarget", targets, false); gm.GorrilaTarget = Obj("GorillaTarget", targets, false);
		gm.ZabiTarget = Obj("ZebraTarget", targets, false); gm.StagTarget = Obj("GazelleTarget", targets, false);
		gm.BuffaloTarget = Obj("BuffaloTarget", targets, false); gm.GirafTarget = Obj("GiraffeTarget", targets, false);
		gm.CrocoTarget = Obj("CrocodileTarget", targets, false); gm.CheetahTarget = Obj("CheetahTarget", targets, false);
		gm.HyenaTarget = Obj("HyenaTarget", targets, false);
		// Marker wraps one new object under the minimap in a one-element array, so each animal's
		// map list holds a single marker.
		GameObject[] Marker(string animal) => new[] { Obj(animal + "Marker", gm.MapMini, false) };
		gm.TigerMaps = Marker("Tiger"); gm.GorrilaMaps = Marker("Gorilla"); gm.ZabiMaps = Marker("Zebra");
		gm.StagMaps = Marker("Gazelle"); gm.BuffaloMaps = Marker("Buffalo"); gm.GirafMaps = Marker("Giraffe");
		gm.HyenaMaps = Marker("Hyena"); gm.CrocoMaps = Marker("Crocodile"); gm.CheetahMaps = Marker("Cheetah");
		gm.flash_text = Txt("FlashText", canvas);
		gm.flash_text.gameObject.AddComponent<AnimateText>().enabled = false;
		gm.GlobaLife_ = Obj("EnemyLife", canvas, false);
		// The enemy name text and image under EnemyLife are shared by the player, the Tiger's
		// EnemyAnimals and its Health.
		var enemyName = Txt("EnemyName", gm.GlobaLife_);
		var enemyImage = Obj("EnemyImage", gm.GlobaLife_);
		enemyImage.AddComponent<Image>();

		gm.ObjectiveDialogue = Obj("ObjectiveDialogue", null, false);
		gm.Start_Objective_Text = Txt("ObjectiveText", gm.ObjectiveDialogue);
		gm.TutorialDialogue = Obj("TutorialDialogue", null, false);
		gm.PauseDialog = Obj("PauseDialog", null, false);
		gm.EndDialogue = Obj("EndDialogue", null, false);
		Txt("EndText", gm.EndDialogue);
		// Only the two cameras' objects are stored, not their Camera components.
		gm.InitialCams = new[] { Cam("IntroCamera1", false).gameObject, Cam("IntroCamera2", false).gameObject };

		// Tagged "snake", not "Player" as in the critter scene.
		var player = gm.Player_ = Obj("Player", null, false);
		player.tag = "snake";
		var ps = player.AddComponent<PlayerScript>();
		// Disabled, so the engine calls neither its Start nor its Update until another script
		// enables it.
		ps.enabled = false;
		ps.speed = 2;
		ps.GameManager_Instance = gm;
		ps.Sound_manager = sounds.gameObject;
		// The same 0.2 is given to the Tiger's Health below.
		ps.PlayerHealthDecreaseFactor = 0.2f;
		// Each snake is stored both on the player script and on the GameManager.
		ps.Snake1 = gm.Snake1_ = Snake("Snake1", player, true, out ps.Snake1_Body, out var ray1);
		ps.Snake2 = gm.Snake2_ = Snake("Snake2", player, false, out ps.Snake2_Body, out var ray2);
		ray1.AddComponent<SnakeCollision>();
		ray2.AddComponent<SnakeCollision>();
		ps.Snake1_Skins = Skins("Snake_1_Green", "Snake_1_Gold", "Snake_1_Red");
		ps.Snake2_Skins = Skins("Snake_2_Green", "Snake_2_Gold", "Snake_2_Red");
		// Three named points per snake: 2 behind and 1 up, 4 up and 1 behind, and 3 to the right.
		GameObject[] Views(GameObject snake) => new[] {
			Obj(snake.name + "Behind", new Vector3(0, 1, -2), snake), Obj(snake.name + "Above", new Vector3(0, 4, -1), snake),
			Obj(snake.name + "Side", new Vector3(3, 1, 0), snake) };
		ps.Snake1Views = Views(ps.Snake1);
		ps.Snake2Views = Views(ps.Snake2);
		ps.DistanceObject = Obj("DistancePoint", player);
		ps.PlayerHealthBar = Obj("PlayerHealth", Obj("PlayerLife", canvas, false));
		ps.HealthBarGlobal = Obj("EnemyHealth", gm.GlobaLife_);
		ps.GlobalName = enemyName;
		ps.PowerBar = Obj("PowerBar", gm.RunPower);
		ps.PowerBar.AddComponent<Animation>();
		ps.PowerBtn = gm.RunBtn;
		// The run button shows PowerOn at start, and that same sprite object is kept as
		// PowerEnableSprite.
		gm.RunBtn.AddComponent<Image>().sprite = ps.PowerEnableSprite = new Sprite("PowerOn");
		ps.PowerDisableSprite = new Sprite("PowerOff");

		var follow = Cam("PlayerCamera", false).gameObject.AddComponent<SmoothFollow>();
		// The follow camera is not under the player; it trails Snake1's first view, the point
		// behind it.
		follow.target = ps.Snake1Views[0].transform;
		ps.Player_Camera = gm.PlayerMainCam = follow.gameObject;
		var second = Cam("PlayerSecondCamera", false, player);
		second.enabled = false;
		second.gameObject.AddComponent<Animation>();
		gm.PlayerSecondCam = second.gameObject;

		var ui = Cam("UICamera", false);
		// The UI camera stands at y 100 and the joystick 10 in front of it at (0, 100, 10), far
		// above the ground.
		ui.transform.position = new Vector3(0, 100, 0);
		gm.JoyStick_obj = Obj("JoyStick", new Vector3(0, 100, 10), null, false);
		gm.JoyStick_obj_MAin = ps.moveJoystickObject = Obj("JoyStickKnob", gm.JoyStick_obj);
		gm.JoyStick_obj_MAin.AddComponent<JoyStick>().cameraObject = ui.gameObject;

		// The Tiger belongs to Level-1's container, 30 ahead of Spawn-1, its box 2 wide, 2 high
		// and 6 long.
		var tiger = Obj("Tiger", new Vector3(0, 1, 30), levels[0]);
		tiger.tag = "wild";
		tiger.layer = LayerMask.NameToLayer("wild");
		Box(tiger, new Vector3(2, 2, 6));
		tiger.AddComponent<Animation>();
		// Centred at z 20, the 30 by 10 by 60 area spans x -15 to 15 and z -10 to 50, so it holds
		// both Spawn-1 and the Tiger.
		var area = Obj("TigerArea", new Vector3(0, 1, 20), levels[0]);
		Box(area, new Vector3(30, 10, 60), true);
		// Area and animal point at each other: EnemyArea gets the Tiger here, and the Tiger's
		// Health gets the area below.
		area.AddComponent<EnemyArea>().AreaAnimal = tiger;
		var animal = tiger.AddComponent<EnemyAnimals>();
		animal.Walk_AnimName = "walk"; animal.AreaExit_AnimName = "turn"; animal.Attack_AnimName = "attack";
		animal.OutOfDistanceLimit_AnimName = "idle"; animal.AfterPlayerDeath_AnimName = "roar";
		animal.AttackSoundDelay_Time = 2;
		animal.Soundmanager_ = sounds.gameObject;
		animal.AnimalImage = enemyImage;
		animal.AnimalSprite_ = new Sprite("Tiger");
		animal.GlobalName = enemyName;
		// Health shares the enemy name, the enemy health bar and the player health bar with
		// PlayerScript.
		var health = tiger.AddComponent<Health>();
		health.HealthFactor = 0.3f;
		health.GlobalName = enemyName;
		health.HealthBarGlobal = ps.HealthBarGlobal;
		health.DeathAnimationName = "die"; health.AttackAnimationName = "attack"; health.IDleAnimationName = "idle";
		health.Player_Main = player;
		health.PlayerHealthBar = ps.PlayerHealthBar;
		health.PlayerHealthDecreaseFactor = 0.2f;
		health.GameManager_ = gm.gameObject;
		health.Sounds = sounds;
		// KillSnake, under level 1's container, is the only animation snake and carries a
		// BasicAnimatorController.
		health.AnimationSnakes = new[] { Obj("KillSnake", levels[0]) };
		health.AnimationSnakes[0].AddComponent<BasicAnimatorController>();
		health.AnimalDeathSoundDelay = 0.5f;
		health.AreaCollider = area;
	}

	/// <summary>
	/// Plays wild level 1 from its load to "LEvelEnd": the tutorial's OK on a first play, the
	/// objective's OK, the joystick pushed forward until the Tiger is near, then attacks.
	/// </summary>
	public static void PlayWildLevel()
	{
		// The first frame starts every active, enabled script.
		Engine.Frame();
		var gm = Get<GameManager>("GameManager");
		// Pressed only when the tutorial is showing.
		if (gm.TutorialDialogue.activeSelf) gm.TutorialOk_Button();
		// Unlike the critter level, this waits up to 600 frames for the objective dialogue to show
		// before pressing its OK.
		for (int i = 0; i < 600 && !gm.ObjectiveDialogue.activeSelf; i++) Engine.Frame();
		gm.Objective_Dialog_okBtn_ClickListener();
		// 1.5 scaled seconds of frames, ending early if the scene changes.
		Engine.Run(1.5f);

		var player = Get("Player").transform;
		var tiger = Get("Tiger").transform;
		// The press lands wherever mousePosition last was (the origin after Engine.Reset);
		// GetMouseButtonDown is true for that one frame only.
		Input.mouseHeld = true;
		Engine.Frame();
		// Moving the held mouse 300 up from the press point pushes the joystick forward.
		Input.mousePosition = new Vector3(0, 300);
		// Up to 600 frames until the player is closer than 8 to the Tiger.
		for (int i = 0; i < 600 && Vector3.Distance(player.position, tiger.position) >= 8; i++) Engine.Frame();
		// Released for a frame so GetMouseButtonUp reads true once.
		Input.mouseHeld = false;
		Engine.Frame();

		var snake = player.GetComponent<PlayerScript>();
		// Up to 30 attacks, each followed by 1.1 scaled seconds, 66 frames at 1/60, until the
		// active scene is no longer Wild_Game.
		for (int i = 0; i < 30 && SceneManager.GetActiveScene().name == "Wild_Game"; i++)
		{
			snake.Attack_Btn();
			Engine.Run(1.1f);
		}
	}
}
