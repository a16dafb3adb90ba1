// The host's part of Unity: it builds each scene's objects in code, as the scene files would hold
// them, when the engine stand-in loads that scene. Art is blank: named placeholders only.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Scenes
{
	static bool registered;

	/// <summary>Builds each scene as it loads.</summary>
	public static void Register()
	{
		if (registered) return;
		registered = true;
		SceneManager.sceneLoaded += (scene, mode) => Build(scene.name);
	}

	/// <summary>Loads a scene and runs the frame that brings it in.</summary>
	public static void Load(string name)
	{
		Register();
		SceneManager.LoadScene(name);
		Engine.Frame();
	}

	public static void Build(string name)
	{
		switch (name)
		{
			case "Home": Home(); break;
			case "CarChooseScene 1": Choose(); break;
			case "Levels_Wild": LevelSelect<MissionSelection>(); break;
			case "Levels_Criters": LevelSelect<MissionSelection_criters>(); break;
			case "LEvelEnd": LevelEnd(); break;
			case "Wild_Game": Wild(); break;
			case "GamePlay": Critter(); break;
			default: throw new ArgumentException("No such scene: " + name);
		}
	}

	/// <summary>The scene's object of that name, active or not.</summary>
	public static GameObject Get(string name) => Engine.Find(name) ?? throw new ArgumentException("No object " + name);
	public static T Get<T>(string name) where T : Component => Get(name).GetComponent<T>();

	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		if (!active) g.SetActive(false);
		return g;
	}

	static GameObject Obj(string name, Vector3 position, GameObject parent = null, bool active = true)
	{
		var g = Obj(name, parent, active);
		g.transform.localPosition = position;
		return g;
	}

	static Text Txt(string name, GameObject parent = null, bool active = true) => Obj(name, parent, active).AddComponent<Text>();

	/// <summary>A camera with an AudioSource; tagged "MainCamera" when main.</summary>
	static Camera Cam(string name, bool main, GameObject parent = null)
	{
		var g = Obj(name, parent);
		if (main) g.tag = "MainCamera";
		g.AddComponent<AudioSource>();
		return g.AddComponent<Camera>();
	}

	static BoxCollider Box(GameObject g, Vector3 size, bool trigger = false)
	{
		var box = g.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	static AudioClip Clip(string name) => new AudioClip(name);

	/// <summary>One of the snakes: its Animation or Animator, its body and the "Raycaster" ahead.</summary>
	static GameObject Snake(string name, GameObject parent, bool legacy, out GameObject body, out GameObject raycaster)
	{
		var snake = Obj(name, parent, false);
		if (legacy) snake.AddComponent<Animation>();
		else snake.AddComponent<Animator>();
		body = Obj(name + "_Body", snake);
		body.AddComponent<SkinnedMeshRenderer>().material = new Material("Default");
		raycaster = Obj("Raycaster", new Vector3(0, 0, 0.5f), snake);
		return snake;
	}

	static Material[] Skins(params string[] names) => Array.ConvertAll(names, n => new Material(n));
}
