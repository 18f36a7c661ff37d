// Stand-in for UnityEngine.Screen (Unity engine): a phone screen, 720 x 1280 at 320 dpi, that is
// not drawn. Setting a portrait or landscape orientation turns the size to match.
namespace UnityEngine
{
	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public sealed class Screen
	{
		private static int s_Width = 720;
		private static int s_Height = 1280;
		private static ScreenOrientation s_Orientation = ScreenOrientation.Portrait;

		public static int width { get { return s_Width; } }
		public static int height { get { return s_Height; } }
		/// <summary>
		/// Unity reports the device's own dpi, or 0 when it is unknown; this stub always gives 320.
		/// </summary>
		public static float dpi { get { return 320f; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static bool autorotateToPortrait { get; set; } = true;
		public static bool autorotateToPortraitUpsideDown { get; set; } = true;
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;

		public static Resolution currentResolution
		{
			get { Resolution r = new Resolution(); r.width = s_Width; r.height = s_Height; return r; }
		}

		public static ScreenOrientation orientation
		{
			get { return s_Orientation; }
			// The size swaps at once here, whereas on a device Unity applies a new orientation
			// later, so width and height change only afterwards.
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
	}
}
