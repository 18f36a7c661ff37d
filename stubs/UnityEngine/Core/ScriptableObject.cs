// Stand-in for UnityEngine.ScriptableObject and StateMachineBehaviour (Unity engine).
namespace UnityEngine
{
	public class ScriptableObject : Object
	{
	}

	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}
}
