// Stand-in of the engine's Java bridge (AndroidJavaClass/AndroidJavaObject): there is no Java here; a call prints a line.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal AndroidJavaObject()
		{
		}

		// The field the code reads (the activity) is an object: a blank stand-in one.
		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject();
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
