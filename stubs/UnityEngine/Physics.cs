// Stand-in for the Unity engine (not Unity's code): plain physics with colliders as boxes along the
// world axes, rays, spheres, contact messages and the character controller.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		protected virtual Vector3 Size => Vector3.one;
		internal bool Live => enabled && !destroyed && gameObject.activeInHierarchy;
		internal void Box(out Vector3 min, out Vector3 max)
		{
			Vector3 s = Vector3.Scale(Size, transform.lossyScale), c = transform.position + center;
			s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
			min = c - s; max = c + s;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		protected override Vector3 Size => size;
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f, height = 2;
		/// <summary>Whether the last move's fall was stopped by a collider below.</summary>
		public bool isGrounded { get; private set; }
		protected override Vector3 Size => new Vector3(radius * 2, height, radius * 2);

		/// <summary>Moves by motion; a fall stops on the top of a collider below.</summary>
		public void Move(Vector3 motion)
		{
			// Horizontal motion and upward motion pass through every collider here. Unity's
			// CharacterController.Move is blocked by colliders in every direction.
			transform.position += new Vector3(motion.x, 0, motion.z);
			isGrounded = false;
			if (motion.y >= 0) { transform.position += new Vector3(0, motion.y, 0); return; }
			Box(out var min, out var max);
			float floor = float.MinValue;
			foreach (var c in Physics.All().Where(c => c != this && !c.isTrigger))
			{
				c.Box(out var cmin, out var cmax);
				if (cmin.x < max.x && cmax.x > min.x && cmin.z < max.z && cmax.z > min.z && cmax.y <= min.y + 0.01f)
					floor = Math.Max(floor, cmax.y);
			}
			isGrounded = floor - min.y > motion.y;
			transform.position += new Vector3(0, Math.Max(motion.y, Math.Min(0, floor - min.y)), 0);
		}

		/// <summary>Moves at speed along the ground, with gravity pulling down.</summary>
		public bool SimpleMove(Vector3 speed)
		{
			Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime + Physics.gravity * Time.deltaTime * Time.deltaTime);
			return true;
		}
	}

	public static class LayerMask
	{
		/// <summary>Unity's built-in layers, then the project's own: "wild" is layer 9.</summary>
		static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "", "wild" };
		public static int NameToLayer(string name) => Array.IndexOf(layers, name);
		public static int GetMask(params string[] names) =>
			names.Select(NameToLayer).Where(l => l >= 0).Aggregate(0, (m, l) => m | 1 << l);
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		internal static IEnumerable<Collider> All() => Engine.components.OfType<Collider>().Where(c => c.Live);

		public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo,
			float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (var c in All().Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
			{
				c.Box(out var min, out var max);
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				bool miss = false;
				for (int a = 0; a < 3 && !miss; a++)
				{
					float o = a == 0 ? origin.x : a == 1 ? origin.y : origin.z, v = a == 0 ? d.x : a == 1 ? d.y : d.z;
					float lo = a == 0 ? min.x : a == 1 ? min.y : min.z, hi = a == 0 ? max.x : a == 1 ? max.y : max.z;
					if (Math.Abs(v) < 1e-8f) { miss = o < lo || o > hi; continue; }
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					near = Math.Max(near, Math.Min(t1, t2)); far = Math.Min(far, Math.Max(t1, t2));
				}
				// A ray that starts inside a collider does not hit that collider.
				if (miss || near > far || near < 0 || near > best) continue;
				best = near;
				hitInfo = new RaycastHit { collider = c };
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = ~0) =>
			All().Where(c => (layerMask & 1 << c.gameObject.layer) != 0).Where(c =>
			{
				c.Box(out var min, out var max);
				var p = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
				return (p - position).sqrMagnitude <= radius * radius;
			}).ToArray();

		/// <summary>Sends the enter, stay and exit messages of overlapping colliders to both objects.</summary>
		internal static void Contacts()
		{
			// Any overlapping pair of live colliders on different objects gets messages here.
			// Unity sends contact messages only when a Rigidbody or CharacterController takes
			// part.
			var all = All().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					if (all[i].gameObject == all[j].gameObject) continue;
					all[i].Box(out var amin, out var amax); all[j].Box(out var bmin, out var bmax);
					if (amin.x < bmax.x && amax.x > bmin.x && amin.y < bmax.y && amax.y > bmin.y && amin.z < bmax.z && amax.z > bmin.z)
						now.Add((all[i], all[j]));
				}
			foreach (var p in now) Send(p, contacts.Contains(p) ? "Stay" : "Enter");
			foreach (var p in contacts.Where(p => !now.Contains(p) && p.Item1.Live && p.Item2.Live).ToList()) Send(p, "Exit");
			contacts.Clear();
			contacts.UnionWith(now);
		}

		static void Send((Collider a, Collider b) p, string phase)
		{
			bool trigger = p.a.isTrigger || p.b.isTrigger;
			foreach (var (self, other) in new[] { (p.a, p.b), (p.b, p.a) })
				foreach (var mb in self.gameObject.components.OfType<MonoBehaviour>().ToList())
					if (mb.isActiveAndEnabled)
					{
						if (trigger) Engine.Call(mb, "OnTrigger" + phase, other);
						else Engine.Call(mb, "OnCollision" + phase, new Collision { collider = other });
					}
		}
	}
}
