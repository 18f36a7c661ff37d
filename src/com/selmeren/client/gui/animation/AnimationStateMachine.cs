using UnityEngine;

namespace com.selmeren.client.gui.animation
{
	/// <summary>
	/// Drives an animator whose states are chosen by one integer parameter: SetState puts the
	/// animator in the state of that number.
	/// </summary>
	[RequireComponent(typeof(Animator))]
	public class AnimationStateMachine : MonoBehaviour
	{
		/// <summary>
		/// Name of the animator's integer parameter that selects the state.
		/// </summary>
		[SerializeField] private string parameter = "state";

		private Animator animator;
		private int state;

		private void Awake()
		{
			animator = GetComponent<Animator>();
		}

		private void OnEnable()
		{
			// An inactive animator forgets its parameters; the last state is set again.
			Apply();
		}

		public void SetState(int state)
		{
			this.state = state;
			Apply();
		}

		private void Apply()
		{
			if (animator == null)
			{
				animator = GetComponent<Animator>();
			}
			if (animator != null && gameObject.activeInHierarchy)
			{
				animator.SetInteger(parameter, state);
			}
		}
	}
}
