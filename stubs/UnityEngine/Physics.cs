// Stand-in for Unity's physics: axis-aligned box colliders centred on their objects, a ray cast
// against them, and rigid bodies that fall under gravity and move by their velocity each fixed step.
// Contacts are not detected here: the host reports them (Host.cs, SendMessage).
using System;

namespace UnityEngine
{
	public class Collider : Component { }

	public sealed class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public sealed class Collision
	{
		public Collider collider;

		public Collision(Collider collider) { this.collider = collider; }

		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit
	{
		public float distance;
	}

	public struct Ray { }

	public sealed class Rigidbody : Component
	{
		public bool useGravity = true, isKinematic;
		public Vector3 velocity;

		/// <summary>A force along the body's own axes, acting for one fixed step on a mass of 1.</summary>
		public void AddRelativeForce(float x, float y, float z)
		{
			velocity = velocity + transform.rotation * new Vector3(x, y, z) * Host.FixedStep;
		}

		internal void Step()
		{
			if (isKinematic) return;
			if (useGravity) velocity = velocity + Physics.gravity * Host.FixedStep;
			transform.position = transform.position + velocity * Host.FixedStep;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		/// <summary>The nearest box in front of the origin that the ray meets.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject go in Host.Active())
			{
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box == null) continue;
				Vector3 centre = go.transform.position, half = box.size * 0.5f;
				float enter = float.MinValue, exit = float.MaxValue;
				float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
				float[] lo = { centre.x - half.x, centre.y - half.y, centre.z - half.z }, hi = { centre.x + half.x, centre.y + half.y, centre.z + half.z };
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(d[i]) < 1e-9f)
					{
						if (o[i] < lo[i] || o[i] > hi[i]) exit = float.MinValue;
						continue;
					}
					float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
					enter = Math.Max(enter, Math.Min(a, b));
					exit = Math.Min(exit, Math.Max(a, b));
				}
				if (enter <= exit && enter >= 0 && enter < nearest)
				{
					nearest = enter;
					hitInfo.distance = enter;
				}
			}
			return nearest < float.MaxValue;
		}
	}
}
