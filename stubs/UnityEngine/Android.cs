// Stand-in for the Unity engine's Android bridge (not rebuilt): the only Java object is the current activity.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        // The activity's one call here is moveTaskToBack, which sends the app to the background.
        public T Call<T>(string methodName, params object[] args)
        {
            Console.WriteLine("app: " + methodName + ", the app goes to the background");
            return default(T);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        // currentActivity
        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject();
        }
    }
}
