// Stand-in for the Unity engine (not Unity's code): animation, sound, cameras, renderers, UI text
// and images, and the navigation agent. Nothing is drawn or heard; each keeps what the host and the tests read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum QueueMode { CompleteOthers, PlayNow }

	public class AnimationState { public float speed = 1; }

	/// <summary>Legacy animation: which clip plays, which wait in the queue, and every clip started.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string clip = "default";
		public string playing;
		public readonly List<string> queued = new List<string>();
		public readonly List<string> started = new List<string>();
		public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();

		public bool Play() => Play(clip);
		public bool Play(string animation) { playing = animation; queued.Clear(); started.Add(animation); return true; }
		public bool CrossFade(string animation) => Play(animation);
		public void PlayQueued(string animation, QueueMode mode = QueueMode.CompleteOthers)
		{
			if (mode == QueueMode.PlayNow || playing == null) { playing = animation; started.Add(animation); }
			else queued.Add(animation);
		}
		public void Stop() { playing = null; queued.Clear(); }
		public bool IsPlaying(string name) => playing == name;
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public void SetBool(string name, bool value) { }
		public void SetTrigger(string name) { }
	}

	public class AudioSource : Behaviour
	{
		public readonly List<AudioClip> played = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip) => played.Add(clip);
		public void Stop() { }
	}

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera tagged "MainCamera".</summary>
		public static Camera main => Engine.components.OfType<Camera>().FirstOrDefault(c => c.isActiveAndEnabled && c.tag == "MainCamera");

		/// <summary>A plain projection: each screen pixel is a hundredth of a unit across the view.</summary>
		public Ray ScreenPointToRay(Vector3 pos) =>
			new Ray(transform.position + transform.right * (pos.x * 0.01f) + transform.up * (pos.y * 0.01f), transform.forward);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material { get; set; }
		public int sortingOrder { get; set; }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class TextMesh : Component { public string text = ""; }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour { public Sprite sprite { get; set; } }
}

namespace UnityEngine.AI
{
	public struct NavMeshHit { public Vector3 position; }

	public static class NavMesh
	{
		/// <summary>The walkable area is baked from the scene: the top faces of the solid colliders
		/// on static objects. Finds its nearest point within maxDistance; false when there is none.</summary>
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = default;
			float best = float.PositiveInfinity;
			foreach (var c in Physics.All().Where(c => c.gameObject.isStatic && !c.isTrigger))
			{
				c.Box(out var min, out var max);
				var top = new Vector3(Mathf.Clamp(sourcePosition.x, min.x, max.x), max.y, Mathf.Clamp(sourcePosition.z, min.z, max.z));
				float d = Vector3.Distance(top, sourcePosition);
				if (d <= maxDistance && d < best) { best = d; hit.position = top; }
			}
			return best <= maxDistance;
		}
		public static int GetNavMeshLayerFromName(string layerName) => layerName == "Default" ? 0 : -1;
	}

	/// <summary>Goes straight over flat ground to its destination at its speed, keeping its height
	/// above the walkable area as an agent keeps its offset above the navmesh.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 target;
		bool hasPath;
		public Vector3 destination { get => target; set { target = value; hasPath = true; } }
		public bool SetDestination(Vector3 target) { destination = target; return true; }
		public float remainingDistance => hasPath ? ToDestination.magnitude : 0;
		Vector3 ToDestination => new Vector3(destination.x - transform.position.x, 0, destination.z - transform.position.z);

		internal void Step()
		{
			if (!isActiveAndEnabled || !hasPath) return;
			transform.position += Vector3.ClampMagnitude(ToDestination, speed * Time.deltaTime);
		}
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }
	public class ShowOptions { public System.Action<ShowResult> resultCallback; }

	/// <summary>Stand-in for the Unity Ads service: no ad is fetched. It has an ad ready and reports
	/// every ad watched to the end; only a test's own call sets ready or result otherwise.</summary>
	public static class Advertisement
	{
		public static bool ready = true;
		public static ShowResult result = ShowResult.Finished;
		public static readonly List<string> shown = new List<string>();
		internal static void Reset() { ready = true; result = ShowResult.Finished; shown.Clear(); }
		public static bool IsReady(string placementId) => ready;
		public static void Show(string placementId, ShowOptions showOptions = null)
		{
			shown.Add(placementId);
			Debug.Log("Ad shown: " + placementId);
			showOptions?.resultCallback?.Invoke(result);
		}
	}
}
