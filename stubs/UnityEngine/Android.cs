// Stand-in for the native Android host app behind AndroidJavaClass/AndroidJavaObject: UnityPlayer.currentActivity records and prints what the module sends.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaException : Exception { public AndroidJavaException(string message) : base(message) { } }

    public class AndroidJavaObject : IDisposable
    {
        internal static readonly List<string> s_Sent = new List<string>();
        protected readonly string m_ClassName;

        public AndroidJavaObject(string className, params object[] args)
        {
            if (Application.platform != RuntimePlatform.Android) throw new Exception("AndroidJavaObject is only supported on Android");
            m_ClassName = className;
        }

        public void Call(string methodName, params object[] args)
        {
            // Calls run no Java: on the Activity they are only recorded in s_Sent and printed, and
            // any other class throws, while Unity calls the Java method.
            if (m_ClassName != "android.app.Activity") throw new AndroidJavaException("java.lang.NoSuchMethodError: " + methodName);
            var line = methodName + "(" + string.Join(", ", args) + ")";
            lock (s_Sent) s_Sent.Add(line);
            Console.WriteLine("[native app] " + line);
        }

        public T GetStatic<T>(string fieldName)
        {
            if (m_ClassName == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject("android.app.Activity");
            throw new AndroidJavaException("java.lang.NoSuchFieldError: " + fieldName);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
