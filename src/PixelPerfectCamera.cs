/*
 * In Start, sets up an orthographic camera so that one world unit covers
 * ScreenUtils.GetScaleMultiplier() pixels, and moves it half a unit when the graphics device
 * reports Direct3D.
 */
using System;
using UnityEngine;

public class PixelPerfectCamera : MonoBehaviour {
	
	private int width;
	private int height;
	private float offset = 0;
	private float orthographicScale;
	
	void Start () {
		if (SystemInfo.graphicsDeviceVersion.ToLower().StartsWith("direct3d"))
		{
			offset = 0.5f;
		}
		
		orthographicScale = 2f * ScreenUtils.GetScaleMultiplier();
		SetupCamera();
		SetupSizes();
	}
	
	private void SetupCamera()
	{
		// Example: a screen height of 768 with multiplier 1 gives size 384, which is a view 768
		// units tall.
		GetComponent<Camera>().orthographicSize = Screen.height / orthographicScale;
		GetComponent<Camera>().transform.position = new Vector3(512f -offset,  -ScreenUtils.Height/2f +offset, -1000f);
	}
	
	private void SetupSizes()
	{
		width = Screen.width;
		height = Screen.height;
	}
}
