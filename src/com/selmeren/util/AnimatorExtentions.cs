/*
 * Sets Animator parameters only while the animator's game object is active in the hierarchy; when
 * it is inactive, the value or trigger is dropped rather than kept for later.
 */
using UnityEngine;

namespace com.selmeren.util
{
	public static class AnimatorExtentions  {
		public static void SetBoolSafe(this Animator animator, string name, bool value) {
			if (animator.gameObject.activeInHierarchy) {
				animator.SetBool(name, value);
			}
		}

		public static void SetTriggerSafe(this Animator animator, string name) {
			if (animator.gameObject.activeInHierarchy) {
				animator.SetTrigger(name);
			}
		}
	}
}
