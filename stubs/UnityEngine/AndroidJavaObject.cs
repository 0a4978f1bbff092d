// Stand-in for the Unity engine's Android bridge: there is no Java here; an object result is another bridge object, a text result the device's id, anything else the default value.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject (string className, params object[] args) { }

		static T Answer<T> ()
		{
			if (typeof(T) == typeof(string)) return (T)(object)SystemInfo.deviceUniqueIdentifier;
			if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T))) return (T)(object)new AndroidJavaObject("");
			return default(T);
		}

		public T Call<T> (string methodName, params object[] args) { return Answer<T>(); }
		public T CallStatic<T> (string methodName, params object[] args) { return Answer<T>(); }
		public T GetStatic<T> (string fieldName) { return Answer<T>(); }
		public void Dispose () { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base(className) { }
	}
}
