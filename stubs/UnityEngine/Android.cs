// Stand-in for the Unity engine's bridge to Java: AndroidJavaClass and AndroidJavaObject stand in
// for the game's Android activity (ads and payment). Each call is recorded and printed. Call<T>
// answers from a table that only a test fills, else default(T): no reward, no order, unpaid.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>Every call made, as NAME(ARGS), in order.</summary>
        public static readonly List<string> calls = new();
        internal static readonly Dictionary<string, object> answers = new();

        public void Call(string methodName, params object[] args)
        {
            var call = methodName + "(" + string.Join(", ", args) + ")";
            calls.Add(call);
            Console.WriteLine("activity: " + call);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return answers.TryGetValue(methodName, out var answer) ? (T)answer : default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly AndroidJavaObject activity = new();

        public AndroidJavaClass(string className) { }

        /// <summary>"currentActivity" is the one shared activity.</summary>
        public T GetStatic<T>(string fieldName) => fieldName == "currentActivity" ? (T)(object)activity : default;
    }
}
