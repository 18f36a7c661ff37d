/*
 * Base class for wrappers around a Java singleton. A subclass supplies ClassName and calls
 * InitAndroidJavaObject, which stores the object returned by the class's static instance method.
 * CallMethod and CallMethodForResult then invoke methods on that object, passing only string
 * arguments. Both log an error and return without calling (CallMethodForResult returns null) when
 * the code is not running on Android or _plugin is still null.
 */
using UnityEngine;

namespace Plugins
{
    public abstract class BaseAndroidSingletonPlugin
    {
        protected AndroidJavaObject _plugin;

        protected abstract string ClassName { get; }

        protected void InitAndroidJavaObject()
        {
            // The using block disposes only the class handle; the returned object is kept in
            // _plugin.
            using (var pluginClass = new AndroidJavaClass(ClassName))
            {
                _plugin = pluginClass.CallStatic<AndroidJavaObject>("instance");
            }
        }

        protected void CallMethod(string methodName, params string[] parameters)
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                Debug.LogError("Can invoke method with name:" + methodName + " of class " + ClassName + " in non AndroidRuntime platform");
                return;
            }
            if (_plugin == null)
            {
                Debug.LogError("Can invoke method with name:" + methodName + " by call on null AndroidJavaObject class with name" + ClassName);
                return;
            }
            // Casting to object[] passes the strings as the argument list itself, not as one array
            // argument.
            _plugin.Call(methodName, (object[])parameters);
        }

        protected string CallMethodForResult(string methodName, params string[] parameters)
        {
            if (Application.platform != RuntimePlatform.Android)
            {
                Debug.LogError("Can invoke method with name:" + methodName + " of class " + ClassName + " in non AndroidRuntime platform");
                return null;
            }
            if (_plugin == null)
            {
                Debug.LogError("Can invoke method with name:" + methodName + "by call on null AndroidJavaObject class with name" + ClassName);
                return null;
            }

            // With no arguments, the overload that takes no parameters is used.
            if (parameters != null && parameters.Length > 0)
            {
                return _plugin.Call<string>(methodName, (object[])parameters);
            }
            else
            {
                return _plugin.Call<string>(methodName);
            }
        }
    }
}
