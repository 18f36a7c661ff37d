/*
 * Reports screen size in scaled units and decides whether tablet layout applies; Width, Height and
 * CameraOffsetX divide by GetScaleMultiplier, which returns 1, so they equal the raw pixel sizes.
 */
using UnityEngine;
	
public static class ScreenUtils {
	
	public static float GetScaleMultiplier() {
		return 1f;
	}
	
	public static int Width
	{
		get
		{
			return (int) (Screen.width / GetScaleMultiplier());
		}
	}
	
	public static int Height
	{
		get
		{
			return (int) (Screen.height / GetScaleMultiplier());
		}
	}
	
	public static int CameraOffsetX {
		get {
			// Half the width beyond a 1024-wide area, e.g. Width 1280 gives 128; a narrower screen
			// gives a negative offset.
			return (Width - 1024) / 2;
		}
	}
	
	public static int GetAtlasMultiplier() {
		return (UseHDTextures() ? 2 : 1);
	}

	public static bool UseHDTextures() {
		return false;
	}

	public static bool IsTablet() {
		// The supported-UI flags decide first, and the physical diagonal is measured only when
		// both tablet and phone UI are supported.
		if (!com.selmeren.client.ClientBehaviour.IsTabletUISupported) { 
			return false; 
		}
        if (!com.selmeren.client.ClientBehaviour.IsPhoneUISupported)
        {
            return true;
        }
        else
        {
            float widthInches = Screen.width / Screen.dpi;
            float heightInches = Screen.height / Screen.dpi;
            // Diagonal in inches from the pixel sizes and dpi, e.g. 1080x1920 at 400 dpi gives
            // about 5.5, which is not over 6, so it counts as a phone.
            float sizeInInches = Mathf.Sqrt(Mathf.Pow(widthInches, 2) + Mathf.Pow(heightInches, 2));
            return sizeInInches > 6;
        }
	}	
}
