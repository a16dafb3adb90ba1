using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// PlayerPrefs, Time and the loaded scene are process-wide: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh: no scene, no saved preferences, normal time.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset();
		Scenes.Register();
	}

	/// <summary>Loads the scene and runs its first frame, in which its scripts start.</summary>
	protected static void Load(string scene)
	{
		Scenes.Load(scene);
		Engine.Frame();
	}

	protected static string Scene => SceneManager.GetActiveScene().name;
	protected static bool Shown(string name) => Scenes.Get(name).activeSelf;
}
