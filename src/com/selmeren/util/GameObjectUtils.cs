/*
 * Creates a GameObject with one T component; with no name given it is named after T, e.g.
 * "Camera".
 */
using UnityEngine;

namespace com.selmeren.util
{
	public static class GameObjectUtils  {

		public static T CreateWithComponent<T>(string name=null) where T : Component
		{
			return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
		}

	}
}
