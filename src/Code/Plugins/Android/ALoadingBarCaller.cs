/*
 * Drives a native progress bar through a Java object, which INSTANCE reads once from the class's
 * static INSTANCE field. Each method logs, then calls the Java method of the same name on that
 * object.
 */
using System;
using UnityEngine;

namespace Code.Plugins.Android
{
	public class ALoadingBarCaller
	{
		private const String DEBUG_TAG = "ALoadingBarCaller: ";
		private const string PLUGIN_CLASS_NAME = "com.selmeren.loadingbar.ALoadingBar";
		private const string INSTANCE_NAME = "INSTANCE";
		
		private const string CREATE_PROGRESS_BAR = "CreateProgressBar";
		private const string UPDATE_PROGRESS_BAR = "UpdateProgressBar";
		private const string REMOVE_PROGRESS_BAR = "RemoveProgressBar";
		
		private static readonly AndroidJavaObject INSTANCE = new AndroidJavaClass(PLUGIN_CLASS_NAME).GetStatic<AndroidJavaObject>(INSTANCE_NAME);
		
		public static void CreateProgressBar(int x, int y, int width, int height)
		{
			Debug.Log(DEBUG_TAG + "Calling #CreateProgressBar");
			// Only x is shifted, by ScreenUtils.CameraOffsetX. y, width and height go as given,
			// and the scale multiplier goes as a fifth argument.
			INSTANCE.Call(CREATE_PROGRESS_BAR, x + ScreenUtils.CameraOffsetX, y, width, height, ScreenUtils.GetScaleMultiplier());
		}
		
		public static void UpdateProgressBar(float progress)
		{
			Debug.Log(DEBUG_TAG + "Calling #UpdateProgress");
			INSTANCE.Call(UPDATE_PROGRESS_BAR, progress);
		}
		
		public static void RemoveProgressBar()
		{
			Debug.Log(DEBUG_TAG + "Calling #RemoveProgressBar");
			INSTANCE.Call(REMOVE_PROGRESS_BAR);
		}
	}
}
