// Stand-in for the Unity engine's physics: colliders as axis-aligned boxes, raycasts.
using System;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public bool isTrigger;
		public Vector3 size = Vector3.one;

		/// <summary>
		/// Every collider, CapsuleCollider included, is a world-axis box of size that ignores
		/// rotation, unlike Unity's shaped, rotating colliders.
		/// </summary>
		internal bool Overlaps(Collider other)
		{
			Vector3 d = transform.position - other.transform.position, s = (size + other.size) / 2;
			return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
		}
	}

	public class BoxCollider : Collider { }

	public class CapsuleCollider : Collider { }

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			Vector3 dir = direction.normalized;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				if (!c.enabled) continue;
				Vector3 min = c.transform.position - c.size / 2, max = c.transform.position + c.size / 2;
				float near = 0, far = float.MaxValue;
				bool inside = true;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					inside &= origin[i] > min[i] && origin[i] < max[i];
					if (dir[i] == 0)
					{
						if (origin[i] < min[i] || origin[i] > max[i]) near = float.MaxValue;
						continue;
					}
					float t1 = (min[i] - origin[i]) / dir[i], t2 = (max[i] - origin[i]) / dir[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (!inside && near <= far && near < hit.distance)
					hit = new RaycastHit { collider = c, distance = near };
			}
			return hit.collider != null;
		}
	}
}
