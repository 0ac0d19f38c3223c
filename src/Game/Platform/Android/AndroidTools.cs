/*
 * Reaches Android from C# through Unity's Java bridge. Init must run first: it fetches the current
 * activity from the Unity player class and builds the plugin's PlatformTools Java object, caching
 * both in static fields. Vibrate uses the cached activity and ShowToast uses both, so calling
 * either before Init throws a NullReferenceException. The small static classes above AndroidTools
 * only hold the Java class names these calls need.
 */
using UnityEngine;

namespace Game.Platform.Android 
{
    public static class SystemClassName
    {
        /// <summary>
        /// The name of Unity AndroidPlayer class.
        /// </summary>
        public static string UnityPlayer = "com.unity3d.player.UnityPlayer";

        public static string Service = "android.app.Service";
    }
    public static class AndroidPluginName
    {
        public static string PlatformTools = "PlatformTools";
    }
    
    public static class AndroidPackageName
    {
        /// <summary>
        /// 插件包名
        /// </summary>
        public static string Plugin = "com.ralterel.plugins.";
    }

    public static class AndroidTools
    {
        private static AndroidJavaClass activity = null;
        private static AndroidJavaObject context;
        private static AndroidJavaObject tools;

        public static void Init()
        {
            activity = new AndroidJavaClass(SystemClassName.UnityPlayer);
            // currentActivity is the running Unity activity, and it serves as the Android Context
            // for the calls below.
            context = activity.GetStatic<AndroidJavaObject>("currentActivity");
            tools = GetPlatformTools();
        }

        public static void Vibrate(float sec)
        {
            var vibrateValue = new AndroidJavaClass(SystemClassName.Service).GetStatic<string>("VIBRATOR_SERVICE");
            var vibrator = context.Call<AndroidJavaObject>("getSystemService", vibrateValue); 
            // Seconds become milliseconds and are truncated, so 0.5 gives 500 and 0.0015 gives 1;
            // Android needs the VIBRATE permission for this call.
            vibrator.Call("vibrate", (long)(sec * 1000));
        }

        public static void ShowToast(string content)
        {
            // The Java method receives the activity as its first argument and the text as its
            // second.
            tools.Call("showToast", context, content);
        }

        private static AndroidJavaObject GetPlatformTools()
        {
            // The Java class name is the plugin package prefix followed directly by PlatformTools.
            return GetJavaObject($"{AndroidPackageName.Plugin}{AndroidPluginName.PlatformTools}");
        }

        private static AndroidJavaObject GetJavaObject(string str)
        {
            return new AndroidJavaObject(str);
        }
        private static AndroidJavaClass GetJavaClass(string cls)
        {
            return new AndroidJavaClass(cls);
        }
    }
}
