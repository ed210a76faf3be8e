// Stand-in for the Unity engine's physics (UnityEngine), as far as the game's scripts call it: plain axis-aligned boxes,
// a character controller that moves, lands and reports what it touches, rays, and trigger events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// A box: its centre and size move and scale with its object's transform (its turn is not taken into account).
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal Vector3 Min { get { return Corner(-0.5f); } }
		internal Vector3 Max { get { return Corner(0.5f); } }

		Vector3 Corner(float side)
		{
			Vector3 scale = transform.localScale, at = transform.position;
			return new Vector3(at.x + (center.x + side * size.x) * scale.x, at.y + (center.y + side * size.y) * scale.y, at.z + (center.z + side * size.z) * scale.z);
		}

		// A solid box that does not move itself (the ground) takes part in no trigger event, as a static collider in Unity.
		internal bool Static { get { return !isTrigger && !(this is CharacterController); } }

		// Overlapping, or within a hundredth of touching.
		internal bool Touches(Collider other)
		{
			Vector3 a = Min, b = Max, c = other.Min, d = other.Max;
			const float margin = 0.01f;
			return a.x < d.x + margin && c.x < b.x + margin && a.y < d.y + margin && c.y < b.y + margin && a.z < d.z + margin && c.z < b.z + margin;
		}
	}

	public class ControllerColliderHit
	{
		public Collider collider;
	}

	public class CharacterController : Collider
	{
		public bool isGrounded;

		// Moves by the motion; coming down onto the top of a solid box it stops there and is grounded. Each non-trigger
		// collider touched after the move is reported to the object's scripts through OnControllerColliderHit.
		public void Move(Vector3 motion)
		{
			float bottom = Min.y, foot = bottom - transform.position.y;
			Vector3 to = transform.position + new Vector3(motion.x, 0, motion.z);
			transform.position = to;
			float landing = float.MinValue;
			if (motion.y <= 0)
				foreach (Collider ground in Physics.Colliders().Where(c => c.Static && c != this))
				{
					Vector3 min = ground.Min, max = ground.Max;
					if (Min.x < max.x && min.x < Max.x && Min.z < max.z && min.z < Max.z && max.y <= bottom + 0.01f && max.y >= bottom + motion.y && max.y > landing)
						landing = max.y;
				}
			isGrounded = landing > float.MinValue;
			to.y = isGrounded ? landing - foot : to.y + motion.y;
			transform.position = to;
			foreach (Collider touched in Physics.Colliders().Where(c => !c.isTrigger && c != this && Touches(c)).ToList())
				Engine.Send(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = touched });
		}
	}

	public struct RaycastHit
	{
		public float distance;
		public Vector3 normal;
		public Collider collider;
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static List<Collider> all = new List<Collider>();
		static int allAt = -1;

		// The colliders of the active objects; the list of the scene's colliders is made anew when the scene changes.
		internal static IEnumerable<Collider> Colliders()
		{
			if (allAt != Engine.version)
			{
				all = Engine.scene.SelectMany(go => go.components.OfType<Collider>()).ToList();
				allAt = Engine.version;
			}
			return all.Where(c => c.gameObject.Live);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			return Raycast(origin, direction, out hit, float.PositiveInfinity);
		}

		// The nearest non-trigger collider along the ray within the distance; one that holds the origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			float[] from = { origin.x, origin.y, origin.z }, way = { direction.x, direction.y, direction.z };
			foreach (Collider box in Colliders().Where(c => !c.isTrigger))
			{
				Vector3 min = box.Min, max = box.Max;
				float[] low = { min.x, min.y, min.z }, high = { max.x, max.y, max.z };
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				int face = 0;
				for (int axis = 0; axis < 3; axis++)
				{
					if (way[axis] == 0)
					{
						if (from[axis] < low[axis] || from[axis] > high[axis]) far = -1;
						continue;
					}
					float t1 = (low[axis] - from[axis]) / way[axis], t2 = (high[axis] - from[axis]) / way[axis];
					if (Math.Min(t1, t2) > near)
					{
						near = Math.Min(t1, t2);
						face = axis;
					}
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near < 0 || near > far || near > maxDistance || near >= hit.distance) continue;
				float[] normal = new float[3];
				normal[face] = way[face] > 0 ? -1 : 1;
				hit = new RaycastHit { distance = near, normal = new Vector3(normal[0], normal[1], normal[2]), collider = box };
			}
			return hit.collider;
		}

		// In each frame's physics step, a trigger that starts to overlap another collider sends OnTriggerEnter to both objects.
		internal static void Step()
		{
			List<Collider> moving = Colliders().Where(c => !c.Static).ToList();
			Vector3[] min = moving.Select(c => c.Min).ToArray(), max = moving.Select(c => c.Max).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < moving.Count; i++)
				for (int j = i + 1; j < moving.Count; j++)
					if (min[i].x < max[j].x && min[j].x < max[i].x && min[i].y < max[j].y && min[j].y < max[i].y && min[i].z < max[j].z && min[j].z < max[i].z
						&& (moving[i].isTrigger || moving[j].isTrigger) && moving[i].gameObject != moving[j].gameObject)
						now.Add((moving[i], moving[j]));
			foreach ((Collider a, Collider b) in now.Where(pair => !touching.Contains(pair)).ToList())
			{
				Engine.Send(a.gameObject, "OnTriggerEnter", b);
				Engine.Send(b.gameObject, "OnTriggerEnter", a);
			}
			touching = now;
		}
	}
}
