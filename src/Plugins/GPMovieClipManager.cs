/*
 * Holds the static state that GPMovieClip checks before initializing. Inited starts true and
 * resourcesLoaded starts false, so a clip's StartActionCoroutine keeps waiting until
 * resourcesLoaded becomes true. Each clip instantiates material when it uses alpha and
 * defaultMaterial otherwise. GetSharedSource returns null, so a shared clip plays on its own
 * textures.
 */
using System.Collections;
using com.selmeren.client;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;
using UnityEngine;
using System.Collections.Generic;

namespace Plugins
{
	/**
	 * 
	 * <summary>
	 * Operating with different instances of the <code>GPMovieClip</code> and their states.
	 * </summary>
	 */	
	public class GPMovieClipManager
	{
		public GPMovieClipManager()
		{

		}
		public static UnityEngine.Material material;
		public static UnityEngine.Material defaultMaterial;
		public static bool resourcesLoaded;
		public static bool Inited = true;

		public static void UnloadResources()
		{
		}

		public static void InitClip(GPMovieClip clip)
		{
		}
		public static void RenderEvent()
		{
		}

		public static void RemoveClip(GPMovieClip clip)
		{
		}

		public static void SetClipIsLoop(GPMovieClip clip, bool loop)
		{
		}

		public static void SendPlay(GPMovieClip clip)
		{
		}

		public static void SendStop(GPMovieClip clip)
		{
		}

		public static GPMovieClip GetSharedSource(string moviePath)
		{
            return null;
		}

        public static IEnumerator LoadAndroidResources()
        {
            return null;
        }
    }
}
