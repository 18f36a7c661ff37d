// Stand-in for UnityEngine.Camera (Unity engine): projects points between the world, the
// viewport and the screen as Unity does, over the whole screen; nothing is rendered.
// Camera.main is the enabled camera on the active object named "Main Camera".
using System;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		[field: SerializeField] public float fieldOfView { get; set; } = 60f;
		[field: SerializeField] public bool orthographic { get; set; }
		[field: SerializeField] public float orthographicSize { get; set; } = 5f;
		[field: SerializeField] public Color backgroundColor { get; set; } = new Color(0.192f, 0.302f, 0.475f, 0f);

		private float Aspect { get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get
			{
				foreach (GameObject go in SceneRegistry.AllObjects(false))
				{
					if (go.name != "Main Camera") continue;
					Camera c = (Camera)Components.Find(go, typeof(Camera));
					if ((object)c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			if (orthographic)
				return new Vector3(v.x / (orthographicSize * Aspect * 2f) + 0.5f, v.y / (orthographicSize * 2f) + 0.5f, v.z);
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
			float z = v.z == 0f ? 1E-06f : v.z;
			return new Vector3(v.x / (z * tan * Aspect) * 0.5f + 0.5f, v.y / (z * tan) * 0.5f + 0.5f, v.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		/// position.z is the distance in front of the camera, as in Unity.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float vx = Screen.width == 0 ? 0f : position.x / Screen.width;
			float vy = Screen.height == 0 ? 0f : position.y / Screen.height;
			Vector3 v;
			if (orthographic)
				v = new Vector3((vx - 0.5f) * orthographicSize * Aspect * 2f, (vy - 0.5f) * orthographicSize * 2f, position.z);
			else
			{
				float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
				v = new Vector3((vx - 0.5f) * 2f * position.z * tan * Aspect, (vy - 0.5f) * 2f * position.z * tan, position.z);
			}
			return transform.position + transform.rotation * v;
		}
	}
}
