/*
 * Shows and removes a waiting animation through a Java singleton read from the plugin class's
 * static INSTANCE field.
 */
using UnityEngine;
using com.selmeren.client;

namespace Code.Plugins.Android
{
    public class AWaitingAnimationCaller
    {

        private const string DEBUG_TAG = "AWaitingAnimationCaller: ";
        private const string PLUGIN_CLASS_NAME = "com.selmeren.waitinganimation.AWaitingAnimation";
        private const string INSTANCE_NAME = "INSTANCE";
        private const string WAITING_ANIMATION_CREATE = "WaitingAnimationCreate";
        private const string WAITING_ANIMATION_REMOVE = "WaitingAnimationRemove";

        /// <summary>
        /// This static initializer runs once, on first use of the class; if the Java lookup fails,
        /// the error surfaces as a TypeInitializationException.
        /// </summary>
        private static readonly AndroidJavaObject INSTANCE = new AndroidJavaClass(PLUGIN_CLASS_NAME).GetStatic<AndroidJavaObject>(INSTANCE_NAME);

        public static void WaitingAnimationCreate()
        {
            Debug.Log(DEBUG_TAG + "Calling #WaitingAnimationCreate");
            // The x component of the main canvas localScale is passed as the only argument.
            INSTANCE.Call(WAITING_ANIMATION_CREATE, Env.GetMainCanvasRectTransform().localScale.x);
        }

        public static void WaitingAnimationRemove()
        {
            Debug.Log(DEBUG_TAG + "Calling #WaitingAnimationRemove");
            INSTANCE.Call(WAITING_ANIMATION_REMOVE);
        }
    }
}
