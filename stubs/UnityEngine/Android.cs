// Stand-in for the Unity engine's Android bridge (AndroidJavaClass, AndroidJavaObject, AndroidJNI): reaches, by reflection, the C# class named like the Java class.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal Type type;
        internal object target;

        internal AndroidJavaObject() { }

        internal static Type FindClass(string className) { return typeof(AndroidJavaObject).Assembly.GetType(className.Replace('$', '+'), true); }

        public void Call(string methodName, params object[] args) { Invoke(methodName, target, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return Wrap<T>(Invoke(methodName, null, args)); }
        public T GetStatic<T>(string fieldName) { return Wrap<T>(type.GetField(fieldName).GetValue(null)); }
        /// <summary>
        /// Does nothing here, while Unity's Dispose releases the Java reference the object holds.
        /// </summary>
        public void Dispose() { }

        object Invoke(string methodName, object on, object[] args)
        {
            object[] values = args.Select(a => a is AndroidJavaObject j ? j.target : a).ToArray();
            // Takes the first method with this name and argument count, with no type matching.
            // Unity instead builds a JNI signature from the argument types.
            MethodInfo m = type.GetMethods().First(x => x.Name == methodName && x.GetParameters().Length == values.Length);
            return m.Invoke(on, values);
        }

        static T Wrap<T>(object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject { type = value.GetType(), target = value };
            return (T)value;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { type = FindClass(className); }
    }

    public static class AndroidJNI
    {
        static List<object> handles = new List<object>();

        static IntPtr Handle(object o)
        {
            handles.Add(o);
            // Handles are positions, counted from 1, in a list that only grows, not JNI
            // references.
            return (IntPtr)handles.Count;
        }

        public static IntPtr FindClass(string name) { return Handle(AndroidJavaObject.FindClass(name)); }
        public static IntPtr GetStaticFieldID(IntPtr clazz, string name, string sig) { return Handle(((Type)handles[(int)clazz - 1]).GetField(name)); }
        public static int GetStaticIntField(IntPtr clazz, IntPtr fieldID) { return (int)((FieldInfo)handles[(int)fieldID - 1]).GetValue(null); }
    }
}

namespace com.unity3d.player
{
    // Java side of the bridge: the activity, and messages to objects by name, delivered in the next frame.
    public class UnityPlayer
    {
        public static object currentActivity = new object();

        public static void UnitySendMessage(string objectName, string methodName, string message) { UnityEngine.Engine.SendMessage(objectName, methodName, message); }
    }
}

namespace android.os
{
    public class Build
    {
        public class VERSION
        {
            // The stand-in phone's API level.
            public static int SDK_INT = 30;
        }
    }
}
