// Stand-in of the engine's Java bridge (AndroidJavaClass/AndroidJavaObject): there is no Java here; a call prints a line.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal AndroidJavaObject()
		{
		}

		// An object field (the activity) is a blank stand-in object; anything else is the type's default.
		public T GetStatic<T>(string fieldName)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject();
			return default(T);
		}

		// The Java side would act (BuzzcityPlugin: "CallAds" shows an ad): say so on stdout.
		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine("ANDROID CALL " + methodName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}
	}
}
