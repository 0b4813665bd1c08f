// Stand-in for Firebase Analytics (analytics service): events are written to the log.
using System.Linq;
using UnityEngine;

namespace Firebase.Analytics
{
    public class Parameter
    {
        internal readonly string text;

        public Parameter(string name, string value)
        {
            text = name + "=" + value;
        }
    }

    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, params Parameter[] parameters)
        {
            Debug.Log("Analytics " + name + " " + string.Join(" ", parameters.Select(p => p.text)));
        }
    }
}
