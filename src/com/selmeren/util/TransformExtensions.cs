using UnityEngine;

namespace com.selmeren.util
{
	public static class TransformExtensions
	{
		/// <summary>
		/// Moves the transform along its parent's z axis only; x and y stay.
		/// </summary>
		public static void SetLocalZ(this Transform t, float z)
		{
			Vector3 p = t.localPosition;
			p.z = z;
			t.localPosition = p;
		}

		/// <summary>
		/// Takes the transform out of its parent, as a Swing container's remove does: the object
		/// is kept (and can be added again), but no longer belongs to the screen it was on.
		/// </summary>
		public static void Remove(this Transform t)
		{
			t.SetParent(null, false);
		}
	}
}
