// Stand-in for UnityEngine.Camera (Unity engine): projects points between the world, the
// viewport and the screen as Unity does; nothing is rendered. Camera.main is the enabled camera
// tagged "MainCamera", or else on the object named "Main Camera".
using System;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

	public sealed class Camera : Behaviour
	{
		[field: SerializeField] public float fieldOfView { get; set; } = 60f;
		[field: SerializeField] public bool orthographic { get; set; }
		[field: SerializeField] public float orthographicSize { get; set; } = 5f;
		[field: SerializeField] public float nearClipPlane { get; set; } = 0.3f;
		[field: SerializeField] public float farClipPlane { get; set; } = 1000f;
		[field: SerializeField] public float depth { get; set; }
		[field: SerializeField] public int cullingMask { get; set; } = -1;
		[field: SerializeField] public Color backgroundColor { get; set; } = new Color(0.192f, 0.302f, 0.475f, 0f);
		[field: SerializeField] public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		[field: SerializeField] public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public Object targetTexture { get; set; }

		public int pixelWidth { get { return (int)(Screen.width * rect.width); } }
		public int pixelHeight { get { return (int)(Screen.height * rect.height); } }
		public Rect pixelRect { get { return new Rect(Screen.width * rect.x, Screen.height * rect.y, pixelWidth, pixelHeight); } }
		public float aspect { get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; } set { } }

		public static Camera main
		{
			get
			{
				Camera byName = null;
				foreach (GameObject go in SceneRegistry.AllObjects(false))
				{
					Camera c = (Camera)Components.Find(go, typeof(Camera));
					if ((object)c == null || !c.enabled) continue;
					if (go.CompareTag("MainCamera")) return c;
					if ((object)byName == null && go.name == "Main Camera") byName = c;
				}
				return byName;
			}
		}

		public static Camera current { get { return main; } }

		public static Camera[] allCameras
		{
			get
			{
				System.Collections.Generic.List<Camera> list = new System.Collections.Generic.List<Camera>();
				foreach (GameObject go in SceneRegistry.AllObjects(false))
				{
					Camera c = (Camera)Components.Find(go, typeof(Camera));
					if ((object)c != null && c.enabled) list.Add(c);
				}
				return list.ToArray();
			}
		}

		public static int allCamerasCount { get { return allCameras.Length; } }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			if (orthographic)
				return new Vector3(v.x / (orthographicSize * aspect * 2f) + 0.5f, v.y / (orthographicSize * 2f) + 0.5f, v.z);
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
			if (v.z == 0f) v.z = 1E-06f;
			return new Vector3(v.x / (v.z * tan * aspect) * 0.5f + 0.5f, v.y / (v.z * tan) * 0.5f + 0.5f, v.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector3 v;
			if (orthographic)
				v = new Vector3((position.x - 0.5f) * orthographicSize * aspect * 2f, (position.y - 0.5f) * orthographicSize * 2f, position.z);
			else
			{
				float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
				v = new Vector3((position.x - 0.5f) * 2f * position.z * tan * aspect, (position.y - 0.5f) * 2f * position.z * tan, position.z);
			}
			return transform.position + transform.rotation * v;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			Rect r = pixelRect;
			return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(ScreenToViewportPoint(position));
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3(r.width == 0f ? 0f : (position.x - r.x) / r.width, r.height == 0f ? 0f : (position.y - r.y) / r.height, position.z);
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
		}

		public void Render() { }
	}
}
