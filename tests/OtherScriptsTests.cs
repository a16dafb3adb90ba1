/*
 * Exercises standalone gameplay components one at a time. Each test builds bare GameObjects in
 * code, attaches the component under test with its fields set directly, then advances the clock
 * through Engine.Frame and Engine.Run. It then checks positions, playing animations, played clips
 * and active flags. The two static helpers make placed objects and waypoint paths whose child
 * order is the walk order, and PlayerPrefs a component reads are set before the frame that lets it
 * start.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class OtherScriptsTests : GameTest
{
	/// <summary>
	/// Creates a named object at a world position; used for nodes, targets, grounds and actors
	/// alike.
	/// </summary>
	static GameObject At(string name, float x, float y, float z)
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Builds a WayPoints root whose children, named name plus index, are the nodes in order, with
	/// y forced to 0. For example, Path("Ring", true, four corners) gives children Ring0 to Ring3.
	/// </summary>
	static WayPoints Path(string name, bool circular, params Vector3[] nodes)
	{
		var path = new GameObject(name).AddComponent<WayPoints>();
		path.isCircular = circular;
		for (int i = 0; i < nodes.Length; i++)
			At(name + i, nodes[i].x, 0, nodes[i].z).transform.SetParent(path.transform);
		return path;
	}

	[Fact]
	public void WayPath_WalksTheNodesInOrder_AnOpenPathEndsAtItsLast_ACircularPathStartsAgain_SetNewPathFromANamedNode()
	{
		var corners = new[] { new Vector3(0, 0, 10), new Vector3(10, 0, 10), new Vector3(10, 0, 0), new Vector3(0, 0, 0) };
		var line = Path("Line", false, corners);
		var ring = Path("Ring", true, corners);
		var other = Path("Other", true, new Vector3(-20, 0, 0), new Vector3(-20, 0, 20), new Vector3(-40, 0, 20));
		// Each walker starts at (0, 0, -5) with an Animation to play and with isCustomStart set,
		// so objectToMoveTowards decides the first target.
		WayPath Walker(WayPoints path, int startNode)
		{
			var animal = At("LION", 0, 0, -5);
			animal.AddComponent<Animation>();
			var walker = animal.AddComponent<WayPath>();
			walker.path = path;
			walker.speed = 10;
			walker.turnSpeed = 100;
			walker.isCustomStart = true;
			walker.objectToMoveTowards = path.transform.GetChild(startNode);
			return walker;
		}
		// The line walker starts at node 1, so Line0 is never targeted.
		var onLine = Walker(line, 1);
		var onRing = Walker(ring, 0);
		// With isCustomStart cleared, the ring walker ignores the node it was given; the expected
		// sequence starting with Ring0 shows it begins at the first child.
		onRing.isCustomStart = false;
		string lineTargets = "", ringTargets = "";
		// 160 frames of 0.05 s make 8 s, or 80 units at speed 10. The ring needs 15 to Ring0, then
		// 10 per side, so Ring1 comes round again at about 65 units. The line needs about 38: 18
		// to Line1, then 10 and 10.
		for (int i = 0; i < 160; i++)
		{
			Engine.Frame(0.05f);
			// A name is appended only when the target changes, so the string records the visit
			// order without repeats.
			if (!lineTargets.EndsWith(onLine.objectToMoveTowards.name)) lineTargets += onLine.objectToMoveTowards.name;
			if (!ringTargets.EndsWith(onRing.objectToMoveTowards.name)) ringTargets += onRing.objectToMoveTowards.name;
		}
		Assert.Equal("Line1Line2Line3", lineTargets);
		Vector3 end = onLine.transform.position;
		Assert.True(Vector3.Distance(end, corners[3]) < 2);
		// After the open path's last node, the walker holds its position for the next half second
		// while its Animation still reports "run".
		Engine.Run(0.5f, 0.05f);
		Assert.Equal(end, onLine.transform.position);
		Assert.Equal("run", onLine.GetComponent<Animation>().playing);
		Assert.StartsWith("Ring0Ring1Ring2Ring3Ring0Ring1", ringTargets);

		// Giving a new path stops the walker where it is until a start node is chosen.
		onRing.setNewPath(other);
		Vector3 stopped = onRing.transform.position;
		Engine.Run(0.5f, 0.05f);
		Assert.Equal(stopped, onRing.transform.position);
		// The argument is a fresh, unparented object at the origin that only shares the name. The
		// walker reaching (-20, 0, 20), the real Other1 node, shows the node is looked up by name
		// in the new path.
		onRing.setCustomStartNode(new GameObject("Other1"));
		// The loop allows up to 10 s for the target to move past Other1.
		for (int i = 0; i < 200 && onRing.objectToMoveTowards.name == "Other1"; i++) Engine.Frame(0.05f);
		Assert.Equal("Other2", onRing.objectToMoveTowards.name);
		Assert.True(Vector3.Distance(onRing.transform.position, new Vector3(-20, 0, 20)) < 2);
	}

	[Fact]
	public void LevelAnimalAnimations_RepeatsTheIntro_PausesHoMove_FadesIn_GoesOnceTheSnakeMoves()
	{
		// The snake is inactive, and its PlayerScript's ISMovementStared stays false until it is
		// set near the end.
		var snake = new GameObject("Snake");
		snake.SetActive(false);
		var player = snake.AddComponent<PlayerScript>();
		var animal = new GameObject("Lion");
		var anim = animal.AddComponent<Animation>();
		var move = animal.AddComponent<hoMove>();
		move.waypoints = new[] { At("W0", 0, 0, 100).transform };
		var intro = animal.AddComponent<LevelAnimalAnimations>();
		intro.PlayerObject = snake;
		(intro.AnimationName1, intro.AnimationName2, intro.AnimationName3, intro.AnimationName4) = ("roar", "look", "sit", "idle");
		(intro.StartTime, intro.repeatTime, intro.IsStopWayPoint, intro.StopTime, intro.IsAddFade) = (0.5f, 2, true, 2, true);

		// At 0.8 s the intro, due at StartTime 0.5, has started the first name and queued the
		// other three, and IsAddFade has created the camera fade object.
		Engine.Run(0.8f, 0.05f);
		Assert.NotNull(GameObject.Find("iTween Camera Fade"));
		Assert.Equal("roar", anim.playing);
		Assert.Equal(new[] { "look", "sit", "idle" }, anim.queued);
		// By 3.1 s the roar has started twice, at 0.5 and at 0.5 plus repeatTime 2, while hoMove
		// carried the lion toward W0 at z = 100.
		Engine.Run(2.3f, 0.05f);
		Assert.Equal(2, anim.started.Count(c => c == "roar"));
		Assert.True(animal.transform.position.z > 5);
		// With IsStopWayPoint set, the lion then holds still for the next second.
		Vector3 paused = animal.transform.position;
		Engine.Run(1, 0.05f);
		Assert.Equal(paused, animal.transform.position);

		// Once the snake starts moving, the intro removes itself within one frame but leaves
		// hoMove. No roar follows in the next 3 s, though the 2 s repeat would fall in that span.
		player.ISMovementStared = true;
		Engine.Frame();
		Assert.Null(animal.GetComponent<LevelAnimalAnimations>());
		Assert.NotNull(animal.GetComponent<hoMove>());
		Engine.Run(3, 0.05f);
		Assert.Equal(2, anim.started.Count(c => c == "roar"));

		// Animal_Initial plays AnimationName1 on its first frame.
		var initial = new GameObject("Deer").AddComponent<Animal_Initial>();
		initial.gameObject.AddComponent<Animation>();
		initial.AnimationName1 = "graze";
		initial.repeatTime = 5;
		Engine.Frame();
		Assert.Equal("graze", initial.GetComponent<Animation>().playing);
	}

	[Fact]
	public void EnemyRunAway_RunsFromThePlayer_AndStopsAtTheGroundsEdge()
	{
		// The ground box spans x and z from -10 to 10 with its top at y = 0, which sets the edge
		// the deer must stop at.
		var ground = At("Ground", 0, -0.5f, 0);
		ground.isStatic = true;
		ground.AddComponent<BoxCollider>().size = new Vector3(20, 1, 20);
		var player = At("Snake", 0, 0, 0);
		// The deer starts about 5.1 from the player; after a second it is beyond 7, so it fled.
		var deer = At("Deer", 1, 0, 5);
		deer.AddComponent<NavMeshAgent>();
		deer.AddComponent<EnemyRunAway>().player = player;
		Engine.Run(1, 0.05f);
		Assert.True(Vector3.Distance(deer.transform.position, player.transform.position) > 7);
		// Fleeing mostly along +z, it ends between z 9 and 10 at the ground's far edge, and x
		// stays within [-10, 10].
		Engine.Run(3, 0.05f);
		Assert.InRange(deer.transform.position.z, 9, 10);
		Assert.InRange(deer.transform.position.x, -10, 10);
	}

	// The far collider is found first, so measuring only hitColliders[0] would keep the hyena patrolling.
	[Fact]
	public void RendomNevMesh_PatrolsItsPoints_ThenChasesAPlayerWithin18_EvenBehindAFartherOne()
	{
		var hyena = At("Hyena", 0, 0, 0);
		var anim = hyena.AddComponent<Animation>();
		var agent = hyena.AddComponent<NavMeshAgent>();
		var patrol = hyena.AddComponent<Rendom_NevMesh>();
		patrol.AnimationName = "Trot";
		patrol.points = new[] { At("P0", 3, 0, 0).transform, At("P1", -3, 0, 0).transform };
		// After 1.5 s only one animation has started; by 2.1 s Trot has started again at a new
		// point. Agent speed is 1.5, and the destination is one of the two points.
		Engine.Run(1.5f, 0.05f);
		Assert.Single(anim.started);
		Engine.Run(0.6f, 0.05f);
		Assert.True(anim.started.Count(c => c == "Trot") > 1);
		Assert.Equal(1.5f, agent.speed);
		Assert.Contains(agent.destination, patrol.points.Select(p => p.position));

		// Far stands 19 from the hyena, beyond the 18 chase range, and Near stands 10 away, inside
		// it. Both get colliders on the same layer, so an overlap check finds both.
		var far = At("Far", 0, 0, 19);
		var near = At("Near", 0, 0, -10);
		foreach (var g in new[] { far, near })
		{
			g.layer = 11;
			g.AddComponent<BoxCollider>();
		}
		patrol.PlayerPoint_ = near.transform;
		// Within a second the hyena switches to Walk, heads for Near's position and has moved
		// below z = -0.5.
		Engine.Run(1, 0.05f);
		Assert.Equal("Walk", anim.playing);
		Assert.Equal(near.transform.position, agent.destination);
		Assert.True(hyena.transform.position.z < -0.5f);
	}

	[Fact]
	public void CastRay_OverWaterPlane_ShowsParticlesWhileSwimming_HidesThemElsewhere()
	{
		// Water and ground are both thin boxes at y = -1, the water under the origin and the
		// ground under x = 20, so a downward ray from the snake meets the surface it stands over.
		At("WaterPlane", 0, -1, 0).AddComponent<BoxCollider>().size = new Vector3(10, 0.2f, 10);
		At("Ground", 20, -1, 0).AddComponent<BoxCollider>().size = new Vector3(10, 0.2f, 10);
		var particles = new GameObject("Splash");
		particles.SetActive(false);
		var snake = new GameObject("Snake");
		var anim = snake.AddComponent<Animation>();
		var ray = snake.AddComponent<Cast_Ray>();
		ray.Swim_AnimName = "swim";
		ray.PArticles_ = particles;
		// Over the water the check passes, but the particles stay hidden until Swim is called;
		// they show on the frame after Swim plays "swim".
		Engine.Frame();
		Assert.True(ray.CheckRaycasting_());
		Assert.False(particles.activeSelf);
		ray.Swim();
		Assert.Equal("swim", anim.playing);
		Engine.Frame();
		Assert.True(particles.activeSelf);
		// Moved over the ground, the check fails and the next frame hides the particles again.
		snake.transform.position = new Vector3(20, 0, 0);
		Engine.Frame();
		Assert.False(ray.CheckRaycasting_());
		Assert.False(particles.activeSelf);
	}

	[Fact]
	public void SoundManager_OneAttackSoundPerWindow_DeathSoundByName_AndPlayAnimationSoundsSchedule()
	{
		var g = new GameObject("SoundManager");
		var source = g.AddComponent<AudioSource>();
		var sounds = g.AddComponent<SoundManager_>();
		sounds.Self_AudioSource = source;
		(sounds.Tiger_AttackSound, sounds.GorillaSound, sounds.GiraffeSound) = (new AudioClip("tiger"), new AudioClip("gorilla"), new AudioClip("giraffe"));
		// The first frame lets the manager start before any sound is requested.
		Engine.Frame();
		// Two Tiger calls at once give one clip. The Gorilla call 0.5 s later falls inside the 1 s
		// window and is dropped. Gazelle at 1.1 s plays the giraffe clip, so only tiger and
		// giraffe have played 0.4 s later.
		sounds.AnimalAttackSounds("Tiger", 1);
		sounds.AnimalAttackSounds("Tiger", 1);
		Engine.Run(0.5f, 0.05f);
		sounds.AnimalAttackSounds("Gorilla", 1);
		Engine.Run(0.6f, 0.05f);
		sounds.AnimalAttackSounds("Gazelle", 1);
		// The death sound waits its 0.5 s delay: it has not played at 0.4 s, it has by 0.6 s, and
		// it is the gorilla clip chosen by name.
		sounds.AnimalDeathSound("Gorilla", 0.5f);
		Engine.Run(0.4f, 0.05f);
		Assert.Equal(new[] { "tiger", "giraffe" }, source.played.Select(c => c.name));
		Engine.Run(0.2f, 0.05f);
		Assert.Equal("gorilla", source.played.Last().name);

		var bird = new GameObject("Bird");
		var song = bird.AddComponent<AudioSource>();
		var play = bird.AddComponent<PlayAnimationSounds>();
		(play.AudioSource_, play.Sound_) = (song, new AudioClip("tweet"));
		(play.StartTime, play.repeatTime, play.IsPlay_Sound_AtStart, play.StartDelaySound_Time) = (1, 2, true, 0.5f);
		// StartDelaySound_Time 0.5 gives the first play by 0.7 s, StartTime 1 gives the second by
		// 1.2 s, and repeatTime 2 gives the third by 3.2 s.
		Engine.Run(0.7f, 0.05f);
		Assert.Single(song.played);
		Engine.Run(0.5f, 0.05f);
		Assert.Equal(2, song.played.Count);
		Engine.Run(2, 0.05f);
		Assert.Equal(3, song.played.Count);
	}

	[Fact]
	public void ChangeSkybox_SortingOrder_MapEnemies()
	{
		// Nine materials, with Sky1 at index 0.
		var skies = Enumerable.Range(1, 9).Select(i => new Material("Sky" + i)).ToArray();
		var light = new GameObject("Directional Light");
		// Each tuple is saved pref, expected index and light state. 3 selects skies[2], so the
		// pref counts from 1; 10, past the nine materials, falls back to skies[0]; 5 selects
		// skies[4] and turns the light off.
		foreach (var (saved, sky, lit) in new[] { (3, 2, true), (10, 0, true), (5, 4, false) })
		{
			PlayerPrefs.SetInt("Skybox", saved);
			var changer = new GameObject("Sky").AddComponent<ChangeSkybox>();
			(changer.Sky, changer.Pref_Name, changer.Light_) = (skies, "Skybox", light);
			Engine.Frame();
			Assert.Equal(skies[sky], RenderSettings.skybox);
			Assert.Equal(lit, light.activeSelf);
		}

		var label = new GameObject("Label");
		var renderer = label.AddComponent<MeshRenderer>();
		label.AddComponent<TextMesh>();
		// SortingOrder copies OrderValue onto the renderer's sortingOrder by the next frame.
		label.AddComponent<SortingOrder>().OrderValue = 7;

		// With Level 9 saved, only the first of the three pointers is expected to be shown.
		PlayerPrefs.SetInt("Level", 9);
		var markers = new[] { "Rabit_Pointer", "Chicken_Pointer", "Stag_Pointer" }.Select(n => new GameObject(n)).ToArray();
		foreach (var m in markers) m.SetActive(false);
		new GameObject("Map").AddComponent<MapEnemies>().Enemies = markers;
		Engine.Frame();
		Assert.Equal(7, renderer.sortingOrder);
		Assert.Equal(new[] { true, false, false }, markers.Select(m => m.activeSelf));
	}

	[Fact]
	public void UpdateLogInText_ShowsTheLog_TrimsIt_PausesResumesClearsHidesAndShows()
	{
		var g = new GameObject("Logger");
		var text = g.AddComponent<Text>();
		var log = g.AddComponent<UpdateLogInText>();
		log.textBox = text;
		var button = new GameObject("PauseText").AddComponent<Text>();
		// Each message is appended with a newline as soon as it is logged, without waiting for a
		// frame.
		Debug.Log("hello");
		Assert.Equal("hello\n", text.text);
		// The 6003-character message plus its newline pushes the text past 5000, so it is cut to
		// its last 5000 characters, keeping the end.
		Debug.Log(new string('a', 6000) + "end");
		Assert.Equal(5000, text.text.Length);
		Assert.EndsWith("aend\n", text.text);

		// The log is cleared, then paused (the button reads Resume), so "dropped" is lost. It is
		// unpaused (Pause), paused again, then resumed through ResumeLog. Only "back" remains,
		// which shows both the clear and that paused messages are discarded.
		log.clearAllLog();
		log.PauseLog(button);
		Debug.Log("dropped");
		Assert.Equal("Resume", button.text);
		log.PauseLog(button);
		Assert.Equal("Pause", button.text);
		log.PauseLog(button);
		log.ResumeLog();
		Debug.Log("back");
		Assert.Equal("back\n", text.text);

		// Hide and Show toggle only the Text's enabled flag.
		log.HideLogger();
		Assert.False(text.enabled);
		log.ShowLogger();
		Assert.True(text.enabled);
	}

	[Fact]
	public void Controler_TurnsOnTheHorizontalAxis_MovesForwardByMoveSpeed()
	{
		// The car starts 1 above a 100 by 100 ground.
		At("Ground", 0, -0.5f, 0).AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
		var car = At("Car", 0, 1, 0);
		var control = car.AddComponent<controler>();
		(control.MoveSpeed, control.RotationSpeed) = (4, 90);
		// One second at RotationSpeed 90 with the axis at 1 turns about 90 degrees of yaw.
		Input.SetAxis("Horizontal", 1);
		Engine.Run(1, 0.05f);
		Assert.InRange(car.transform.eulerAngles.y, 85, 95);
		Input.SetAxis("Horizontal", 0);
		// Forward now points along +x, so a second at MoveSpeed 4 ends near x = 4, z = 0, with y
		// still 1 to two decimals.
		Input.SetAxis("Vertical", 1);
		Engine.Run(1, 0.05f);
		Assert.InRange(car.transform.position.x, 3.5f, 4.5f);
		Assert.InRange(car.transform.position.z, -0.5f, 0.5f);
		Assert.Equal(1, car.transform.position.y, 2);
	}
}
