// The host's part of Unity: the critter level "GamePlay", as its scene file would hold it, and a
// player's play of its level 1.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public static partial class Scenes
{
	/// <summary>
	/// The HUD and dialogs, a UI camera with the joystick, the ground with a pond behind the spawn,
	/// the player with both snakes and its cameras, and the critters the levels ask for, the chicken
	/// straight ahead.
	/// </summary>
	static void Critter()
	{
		// Kept as ui because the joystick knob's JoyStick script is given this camera's object
		// further down.
		var ui = Cam("UICamera", true);
		var game = Obj("GameController").AddComponent<GameControllerScript>();
		game.clickSound = Clip("click");
		game.TutorialDialogue = Obj("TutorialDialogue", null, false);
		game.ObjectiveDialogue = Obj("ObjectiveDialogue");
		game.ObjectiveText = Txt("ObjectiveText", game.ObjectiveDialogue);
		game.Time_ = Txt("Time_").gameObject;
		// The Timer is handed the controller's GameObject, not the GameControllerScript itself.
		game.Time_.AddComponent<Timer>().game_Controller = game.gameObject;
		game.PAuseBtn = Obj("PauseBtn");
		game.PauseDialog = Obj("PauseDialog", null, false);
		game.MapImage = Obj("MapImage", null, false);
		game.Target = Obj("Target", null, false);
		game.AttackBtn = Obj("AttackBtn", null, false);
		game.Score_ = Obj("Score_", null, false);
		game.Dialogue_ = Obj("Dialogue_", null, false);
		Txt("DialogueText", game.Dialogue_);

		// This one goals instance is shared by the level and both snakes' foxcollision scripts,
		// and its two counters sit under Score_.
		var goals = Obj("SetGameObjectives").AddComponent<SetGameObjectives>();
		goals.GameController = game;
		goals.Objectives_Count = Txt("Objectives_Count", game.Score_);
		goals.Total_Objectives = Txt("Total_Objectives", game.Score_);
		var score = Txt("ScoreText", game.Score_);
		var flash = Txt("FlashText");
		// Disabled here, AnimateText gets neither Start nor Update until some script enables it,
		// since Frame calls both only on active, enabled behaviours.
		flash.gameObject.AddComponent<AnimateText>().enabled = false;

		game.JoyStick_obj = Obj("JoyStick", new Vector3(-4, -2, 5), null, false);
		var pad = Obj("JoystickBase", game.JoyStick_obj);
		var knob = Obj("Knob", game.JoyStick_obj);
		pad.AddComponent<MeshRenderer>();
		knob.AddComponent<MeshRenderer>();
		knob.AddComponent<JoyStick>().cameraObject = ui.gameObject;

		// Centred at y -0.5 with a box 1 high, the ground's top lies at y 0, one below the
		// player's spawn.
		var ground = Obj("Ground", new Vector3(0, -0.5f, 0));
		ground.isStatic = true;
		Box(ground, new Vector3(200, 1, 200));
		// The pond's box is 1 high at y -0.45, so its top stands 0.05 above the ground, 8 behind
		// the spawn.
		var pond = Obj("Pond", new Vector3(0, -0.45f, -8));
		pond.tag = "water";
		Box(pond, new Vector3(6, 1, 6));

		var player = Obj("Player", new Vector3(0, 1, 0));
		player.tag = "Player";
		game.Player = player;
		var p = player.AddComponent<PlayerScript1>();
		// While disabled, PlayerScript1 gets no Start or Update from the engine, so the player
		// cannot move until another script enables it.
		p.enabled = false;
		p.moveJoystickObject = knob;
		p.Snake1 = Snake("Snake1", player, true, out p.Snake1_Body, out var ray1);
		p.Snake2 = Snake("Snake2", player, false, out p.Snake2_Body, out var ray2);
		p.Snake2.transform.localScale = new Vector3(8, 8, 2.5f);
		p.Snake1_Skins = Skins("Snake_1_Green", "Snake_1_Gold", "Snake_1_Red");
		p.Snake2_Skins = Skins("Snake_2_Green", "Snake_2_Gold", "Snake_2_Red");
		// Both view fields share one empty array.
		p.Snake1Views = p.Snake2Views = new GameObject[0];
		p.AudioListner_ = Obj("AudioListner_", player);
		p.AudioListner_.AddComponent<AudioSource>();
		p.AttackSoun1 = Clip("snake_attack1");
		p.AttackSoun2 = Clip("snake_attack2");
		var follow = Cam("PlayerCamera", false, player);
		var close = Cam("CloseUpCamera", false, player);
		close.enabled = false;
		close.gameObject.AddComponent<Animation>();

		// Both snakes get the same wiring: SnakeCollision_Critter on the ray object and a
		// foxcollision fed the same cameras, joystick parts, score text, sounds and goals, so
		// either snake can score.
		foreach (var (snake, ray) in new[] { (p.Snake1, ray1), (p.Snake2, ray2) })
		{
			ray.AddComponent<SnakeCollision_Critter>();
			var fox = snake.AddComponent<foxcollision>();
			fox.MainCam = follow;
			fox.SecondCam = close;
			fox.joystick1 = pad;
			fox.joystick2 = knob;
			fox.scoretextmesh = score;
			fox.flash_text = flash;
			fox.pauseBtn = game.PAuseBtn;
			fox.AttackBtn = game.AttackBtn;
			fox.MAp_ = game.MapImage;
			fox.chickensound = Clip("chicken");
			fox.frogSound = Clip("frog");
			fox.ratSound = Clip("rat");
			fox.SquirrelSound = Clip("squirrel");
			fox.SnakeAttackSound2 = Clip("snake_bite");
			fox.Set_Obj = goals;
			fox.Animtr_1 = new RuntimeAnimatorController("Snake2_Move");
			fox.Animtr_2 = new RuntimeAnimatorController("Snake2_Attack");
		}
		// Only Snake1 gets a collider box and a PlayerCollision.
		Box(p.Snake1, new Vector3(0.5f, 1, 1));
		var bump = p.Snake1.AddComponent<PlayerCollision>();
		bump.MainCam = follow;
		bump.SecondCam = close;
		bump.SnakeAttackSound = Clip("snake_bite");

		var critters = Obj("Critters");
		// The chicken sits on the spawn's axis, 12 ahead of the player.
		Prey("Chicken", new Vector3(0, 1, 12), critters, player);
		int i = 0;
		// One counter i runs over all 20 critters in order, so x = 8 * i - 80 spaces them 8 apart
		// at z 40: the first rabbit at -80, the first frog (i = 2) at -64, the last spider (i =
		// 19) at 72.
		foreach (var (name, count) in new[] { ("Rabbit", 2), ("Frog", 3), ("Rat", 3), ("Squirrel", 4), ("Turtle", 4), ("Spider", 4) })
			for (int n = 0; n < count; n++) Prey(name, new Vector3(8 * i++ - 80, 1, 40), critters, player);
	}

	/// <summary>A critter: the chicken and rabbits patrol points near them, the others run away.</summary>
	static void Prey(string name, Vector3 at, GameObject parent, GameObject player)
	{
		var critter = Obj(name, at, parent);
		critter.tag = "wild";
		critter.layer = LayerMask.NameToLayer("wild");
		Box(critter, Vector3.one);
		critter.AddComponent<Animation>();
		critter.AddComponent<NavMeshAgent>();
		if (name == "Chicken" || name == "Rabbit")
		{
			var move = name == "Chicken" ? critter.AddComponent<RandomMove>() : critter.AddComponent<RandomMove2>();
			// The two patrol points lie 0.3 to either side along x; for the chicken at (0, 1, 12)
			// they are (-0.3, 1, 12) and (0.3, 1, 12). Points of one kind share a name, so both
			// rabbits' four points are "RabbitPoint".
			var side = new Vector3(0.3f, 0, 0);
			move.points = new[] { Obj(name + "Point", at - side, parent).transform, Obj(name + "Point", at + side, parent).transform };
			move.zmask = 0;
			move.player_ = player;
			move.PlayerPoint_ = player.transform;
			move.AnimationName = "walk";
		}
		else critter.AddComponent<EnAn_critterBehavior>().player = player;
		critter.AddComponent<LookAt_>().enabled = false;
		Obj("MappImage", critter);
	}

	/// <summary>
	/// Plays critter level 1 as a player would: the tutorial on a first play, the objective's OK, the
	/// joystick dragged forward until the chicken is in reach, then Attack until "LEvelEnd" loads.
	/// </summary>
	public static void PlayCritterLevel()
	{
		// This first frame calls Start on every active, enabled script of the freshly built scene
		// before any button is pressed.
		Engine.Frame();
		var game = Get<GameControllerScript>("GameController");
		if (game.TutorialDialogue.activeSelf) game.TutorialOk_Button();
		game.Objective_Dialog_okBtn_ClickListener();
		Engine.Frame();
		Transform player = Get("Player").transform, chicken = Get("Chicken").transform;
		// Holding the mouse at the origin for one frame makes GetMouseButtonDown true on that
		// frame only, because EndFrame then records it as held.
		Input.mousePosition = Vector3.zero;
		Input.mouseHeld = true;
		Engine.Frame();
		// Moving the held mouse to (0, 150) is a drag of 150 straight up from the press point.
		Input.mousePosition = new Vector3(0, 150);
		// At most 600 frames, 10 seconds at the default 1/60, until the player is within 4 of the
		// chicken.
		for (int i = 0; i < 600 && Vector3.Distance(player.position, chicken.position) > 4; i++) Engine.Frame();
		// The release plus one frame lets GetMouseButtonUp read true once.
		Input.mouseHeld = false;
		Engine.Frame();
		// Up to 10 attacks, each followed by 1 scaled second of 0.05-second frames (20 frames); it
		// stops once another scene has loaded, and Run itself ends early on a scene change.
		for (int i = 0; i < 10 && SceneManager.GetActiveScene().name == "GamePlay"; i++)
		{
			player.GetComponent<PlayerScript1>().Attack_Btn();
			Engine.Run(1, 0.05f);
		}
	}
}
