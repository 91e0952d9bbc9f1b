// Stand-in for Unity's engine (UnityEngine): AndroidJavaClass / AndroidJavaObject with no phone behind them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string className, text;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public AndroidJavaObject(string className, params object[] args) { this.className = text = className; }
        AndroidJavaObject(string className, string text) { this.className = className; this.text = text; }
        public void Call(string method, params object[] args) => Call<object>(method, args);
        public T Call<T>(string method, params object[] args)
        {
            // startActivity only prints the intent's data, action and package instead of launching
            // an activity as on Android.
            if (method == "startActivity" && args.Length == 1 && args[0] is AndroidJavaObject i)
            {
                i.values.TryGetValue("setData", out var data); i.values.TryGetValue("setAction", out var action); i.values.TryGetValue("setPackage", out var pkg);
                Console.WriteLine("Opening " + (data ?? "") + " (" + action + (pkg == null ? "" : ", " + pkg) + ")");
            }
            else if (method.StartsWith("set")) values[method] = args.Length == 1 ? args[0] : args;
            // Every call returns this object or default, never a Java result.
            return this is T t ? t : default;
        }
        public T GetStatic<T>(string field)
        {
            object v = typeof(T) == typeof(string) && field.StartsWith("ACTION_") ? "android.intent.action." + field.Substring(7)
                : typeof(T) == typeof(AndroidJavaObject) ? new AndroidJavaObject(className + "." + field) : null;
            return v is T t ? t : default;
        }
        public T CallStatic<T>(string method, params object[] args)
            => new AndroidJavaObject(className, method == "parse" && args.Length == 1 ? args[0] + "" : className + "." + method + "()") is T t ? t : default;
        public void Dispose() { }
        public override string ToString() => text;
    }

    public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }
}
