using UnityEngine;

namespace Plugins
{
	/**<summary>For using of external initializer, follow these steps:
	 * <ul>
	 * <li>Add class to a Unity scene</li>
	 * <li>Fill <code>clips</code> with clips for initialization</li>
	 * <li>Fill <code>clips[i].MoviePath</code> with path to file</li>
	 * </ul></summary>
	 */
	public class GPMovieClipExternalInitializer : MonoBehaviour
	{
		[SerializeField] private GPMovieClip[] clips;	
		public GPMovieClipExternalInitializer ()
		{
		}

		/// <summary>
		/// Throws if clips is null or contains a null entry. Each clip is started even if its own
		/// object is inactive.
		/// </summary>
		public void Start()
		{
			foreach (var clip in clips)
			{
				clip.ExternalInit(this);
			}
		}
	}
}
