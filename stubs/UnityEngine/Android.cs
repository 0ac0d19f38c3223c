// Stand-in for the Android device behind Unity's Java bridge (AndroidJavaObject, AndroidJavaClass),
// with the plugin class it is asked for. Nothing runs on a device: each call is recorded and printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>
        /// Every call made on the device, as "Class.method(arguments)".
        /// </summary>
        public static readonly List<string> calls = new List<string>();

        // The static fields the scripts read: the current activity and Android's service name.
        static readonly Dictionary<string, object> statics = new Dictionary<string, object>
        {
            { "com.unity3d.player.UnityPlayer.currentActivity", new AndroidJavaObject("android.app.Activity") },
            { "android.app.Service.VIBRATOR_SERVICE", "vibrator" },
        };

        readonly string className;

        public AndroidJavaObject(string className, params object[] args) : this(className)
        {
            Record("<init>", args);
        }

        /// <summary>
        /// An object or class the device already holds: nothing is called.
        /// </summary>
        protected AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Record(methodName, args);
        }

        /// <summary>
        /// Gives an object standing for what the method returns.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            return (T)(object)new AndroidJavaObject(Record(methodName, args));
        }

        public T GetStatic<T>(string fieldName)
        {
            Record(fieldName, null);
            return (T)statics[className + "." + fieldName];
        }

        string Record(string member, object[] args)
        {
            string call = args == null ? $"{className}.{member}" : $"{className}.{member}({string.Join(", ", args)})";
            calls.Add(call);
            Console.WriteLine("[Android] " + call);
            return call;
        }

        public override string ToString()
        {
            return className;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
