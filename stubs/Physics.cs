// Stand-in for the Unity 4 engine's physics (UnityEngine), the plainest that lets the game play:
// rigidbodies integrated each fixed step, box and sphere colliders tested on their world bounds,
// OnTriggerEnter when a trigger and a rigidbody's collider start to overlap, and SphereCast.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public float distance;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool useGravity = true, isKinematic;

		/// <summary>
		/// Mass is ignored here, as if it were 1; Unity divides force and impulse by the body's
		/// mass.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode) { velocity += mode == ForceMode.Impulse ? force : force * Host.step; }
		public void AddTorque(Vector3 torque) { angularVelocity += torque * Host.step; }
		public void AddRelativeTorque(Vector3 torque) { AddTorque(transform.rotation * torque); }
	}

	public abstract class Collider : Component
	{
		public bool isTrigger;
		public Vector3 center;

		internal abstract Vector3 Extents(Vector3 scale);

		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale, mid = transform.TransformPoint(center);
			Vector3 extents = Extents(new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			min = mid - extents;
			max = mid + extents;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override Vector3 Extents(Vector3 scale) { return Vector3.Scale(size, scale) / 2; }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override Vector3 Extents(Vector3 scale) { return Vector3.one * radius * Math.Max(scale.x, Math.Max(scale.y, scale.z)); }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static Collider[] Colliders() { return Host.Active().SelectMany(go => go.components).OfType<Collider>().Where(c => !c.destroyed).ToArray(); }

		/// <summary>
		/// Bodies pass through solid colliders in this stub, and only OnTriggerEnter is sent; Unity
		/// also resolves contacts and sends stay, exit and collision messages.
		/// </summary>
		internal static void Step(float dt)
		{
			foreach (Rigidbody body in Host.Active().Select(go => go.rigidbody).Where(b => b != null && !b.isKinematic))
			{
				if (body.useGravity) body.velocity += gravity * dt;
				body.transform.position += body.velocity * dt;
				Vector3 turn = body.angularVelocity * dt * (float)(180 / Math.PI);
				body.transform.rotation = Quaternion.Euler(turn.x, turn.y, turn.z) * body.transform.rotation;
			}
			Collider[] colliders = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			foreach (Collider trigger in colliders.Where(c => c.isTrigger))
			{
				foreach (Collider other in colliders.Where(c => c != trigger && c.rigidbody != null && Overlap(trigger, c)))
				{
					now.Add((trigger, other));
					if (touching.Contains((trigger, other))) continue;
					trigger.gameObject.SendMessage("OnTriggerEnter", other);
					other.gameObject.SendMessage("OnTriggerEnter", trigger);
				}
			}
			touching = now;
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 aMin, aMax, bMin, bMax;
			a.Bounds(out aMin, out aMax);
			b.Bounds(out bMin, out bMax);
			for (int i = 0; i < 3; i++)
				if (aMax[i] < bMin[i] || bMax[i] < aMin[i]) return false;
			return true;
		}

		/// <summary>
		/// Sweeps the sphere along direction; as in Unity, colliders it starts inside are not hit.
		/// </summary>
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			Vector3 dir = direction.normalized;
			foreach (Collider c in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
			{
				Vector3 min, max;
				c.Bounds(out min, out max);
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					float lo = min[i] - radius - origin[i], hi = max[i] + radius - origin[i];
					if (Math.Abs(dir[i]) < 1e-6f)
					{
						if (lo > 0 || hi < 0) exit = float.NegativeInfinity;
						continue;
					}
					enter = Math.Max(enter, Math.Min(lo / dir[i], hi / dir[i]));
					exit = Math.Min(exit, Math.Max(lo / dir[i], hi / dir[i]));
				}
				if (enter >= 0 && enter <= exit && enter <= distance && enter < hitInfo.distance)
					hitInfo = new RaycastHit { point = origin + dir * enter, collider = c, distance = enter };
			}
			return hitInfo.collider != null;
		}
	}
}
