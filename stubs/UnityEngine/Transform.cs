// Stand-in for Unity's Transform: local position, rotation and scale under an optional parent,
// Rotate about the object's own or the world axes, Translate along the object's own axes.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// World position and rotation are rebuilt on each read from the local values and the parent
	/// chain; lossyScale, which is public in Unity, is private here.
	/// </summary>
	public sealed class Transform : Component
	{
		Vector3 mPosition;
		Quaternion mRotation = Quaternion.identity;
		Vector3 mScale = Vector3.one;
		Transform mParent;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return mPosition; } set { mPosition = value; } }

		public Quaternion localRotation { get { return mRotation; } set { mRotation = Normalised(value); } }

		public Vector3 localScale { get { return mScale; } set { mScale = value; } }

		public Vector3 localEulerAngles
		{
			get { return mRotation.eulerAngles; }
			set { mRotation = Quaternion.Euler(value); }
		}

		Vector3 lossyScale { get { return (object)mParent == null ? mScale : Vector3.Scale(mParent.lossyScale, mScale); } }

		public Vector3 position
		{
			get { return (object)mParent == null ? mPosition : mParent.position + mParent.rotation * Vector3.Scale(mParent.lossyScale, mPosition); }
			set
			{
				if ((object)mParent == null) { mPosition = value; return; }
				Vector3 local = Quaternion.Inverse(mParent.rotation) * (value - mParent.position), scale = mParent.lossyScale;
				mPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
			}
		}

		public Quaternion rotation
		{
			get { return (object)mParent == null ? mRotation : mParent.rotation * mRotation; }
			set { mRotation = (object)mParent == null ? Normalised(value) : Quaternion.Inverse(mParent.rotation) * Normalised(value); }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>Setting the parent keeps the world position and rotation, as in Unity.</summary>
		public Transform parent
		{
			get { return mParent; }
			// Only world position and rotation are restored here, and local scale stays as it was,
			// unlike Unity, which also adjusts it to keep the world scale.
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if ((object)mParent != null) mParent.children.Remove(this);
				mParent = value;
				if ((object)value != null) value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		internal Transform Root() { return (object)mParent == null ? this : mParent.Root(); }

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
		{
			Quaternion turn = Quaternion.Euler(xAngle, yAngle, zAngle);
			if (relativeTo == Space.Self) mRotation = Normalised(mRotation * turn);
			else rotation = turn * rotation;
		}

		public void Rotate(Vector3 eulerAngles, Space relativeTo = Space.Self)
		{
			Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z, relativeTo);
		}

		public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }

		/// <summary>A zero quaternion counts as no rotation; others are kept at unit length.</summary>
		static Quaternion Normalised(Quaternion q)
		{
			float length = (float)System.Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			if (length < 1e-6f) return Quaternion.identity;
			return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
		}
	}
}
