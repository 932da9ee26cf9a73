// Plain stand-in for the Unity player's Android activity and the ad network behind it: no ads are
// shown; each call on the activity is printed as the request it makes.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public void Call (string methodName, params object[] args) { Console.WriteLine("activity " + methodName); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) {}

		/// <summary>
		/// "currentActivity" gives the activity.
		/// </summary>
		public T GetStatic<T> (string fieldName) where T : AndroidJavaObject, new() { return new T(); }
	}
}
