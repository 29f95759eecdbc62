// Stand-in for UnityEngine.AndroidJavaObject (Unity's Android bridge). There is no device here: every call is
// recorded in Calls, and calls that return an object return a new stand-in.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// No Java runs: each call, including construction, is logged in Calls as class.member(args),
    /// and a string result just names the class and member.
    /// </summary>
    public class AndroidJavaObject
    {
        public static readonly List<string> Calls = new List<string>();
        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Record("new", args);
        }

        protected void Record(string method, object[] args)
        {
            Calls.Add(className + "." + method + "(" + string.Join(", ", args) + ")");
        }

        public void Call(string methodName, params object[] args)
        {
            Record(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Record(methodName, args);
            return Result<T>(methodName);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Record(methodName, args);
            return Result<T>(methodName);
        }

        public T GetStatic<T>(string fieldName)
        {
            Record(fieldName, new object[0]);
            return Result<T>(fieldName);
        }

        T Result<T>(string name)
        {
            if (typeof(T) == typeof(string)) return (T)(object)(className + "." + name);
            return (T)(object)new AndroidJavaObject(className + "." + name);
        }
    }
}
