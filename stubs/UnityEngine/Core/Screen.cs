// Stand-in for UnityEngine.Screen (Unity engine): a phone screen that is not drawn. Setting a
// portrait or landscape orientation turns the size to match.
namespace UnityEngine
{
	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
		public int refreshRate { get; set; }

		public override string ToString() { return width + " x " + height + " @ " + refreshRate + "Hz"; }
	}

	public sealed class Screen
	{
		private static int s_Width = 720;
		private static int s_Height = 1280;
		private static ScreenOrientation s_Orientation = ScreenOrientation.Portrait;

		public static int width { get { return s_Width; } }
		public static int height { get { return s_Height; } }
		public static float dpi { get { return 320f; } }
		public static bool fullScreen { get; set; } = true;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static bool autorotateToPortrait { get; set; } = true;
		public static bool autorotateToPortraitUpsideDown { get; set; } = true;
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static bool showCursor { get; set; } = true;

		public static Resolution currentResolution
		{
			get { Resolution r = new Resolution(); r.width = s_Width; r.height = s_Height; r.refreshRate = 60; return r; }
		}

		public static Resolution[] resolutions { get { return new Resolution[] { currentResolution }; } }

		public static Rect safeArea { get { return new Rect(0f, 0f, s_Width, s_Height); } }

		public static ScreenOrientation orientation
		{
			get { return s_Orientation; }
			set
			{
				s_Orientation = value;
				bool portrait = value == ScreenOrientation.Portrait || value == ScreenOrientation.PortraitUpsideDown;
				bool landscape = value == ScreenOrientation.LandscapeLeft || value == ScreenOrientation.LandscapeRight;
				if ((portrait && s_Width > s_Height) || (landscape && s_Height > s_Width))
				{
					int w = s_Width;
					s_Width = s_Height;
					s_Height = w;
				}
			}
		}

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			s_Width = width;
			s_Height = height;
			fullScreen = fullscreen;
		}

		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			SetResolution(width, height, fullscreen);
		}
	}
}
