/*
 * Wraps a Flurry analytics service, which the rest of the game reaches through a lazily found
 * SharedInstance. Start obtains the service singleton, opens the session and enables full logging.
 * It then sends a launch event and, on the first launch only, a device profile. Every public log
 * method forwards to the stored service, so none of them may run before Start has assigned it.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using UnityEngine;

using Analytics;

public class FlurryIntegration : MonoBehaviour
{
	private static FlurryIntegration _instance = null;
	public static FlurryIntegration SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(FlurryIntegration)) as FlurryIntegration;
			}
			return _instance;
		}
	}

	IAnalytics service;

	void Start()
	{
		service = MonoSingleton<Flurry>.Instance;

		service.StartSession(Credentials.FLURRY_API_KEY, Credentials.FLURRY_API_KEY);
		service.SetLogLevel(LogLevel.All);

		AcquisitionAndRetention();
		DeviceInfo();
	}

	public void LogEventsFlurry(string eventname)
	{
		service.LogEvent(eventname);
	}

	public void LogTimeEventsFlurry(string eventName,  bool isTimed)
	{
		service.LogEvent(eventName);
	}
	public void EndTimedEventFlurry(string eventName)
	{
		service.EndLogEvent(eventName);
	}

	public void EndflurrySession(string eventName)
	{
		service.EndLogEvent(eventName);
	}
	

	public void LogEventWithParams(string eventName, Dictionary<string, string> dictionary)
	{

		UnityEngine.Debug.Log ("Flurry LogEventWithParams "+ eventName);
		service.LogEvent(eventName, dictionary);
	}

	/// <summary>
	/// Sent on every launch with today's date at midnight (DateTime.Today) and the local social
	/// user's name.
	/// </summary>
	void AcquisitionAndRetention()
	{
		string eventName = "AcquisitionAndRetention";
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add("Game_Start", "True");
		dictionary.Add("Date_Time", DateTime.Today.ToString());
		dictionary.Add("User", Social.localUser.userName);

		LogEventWithParams(eventName, dictionary);
	}

	void DeviceInfo()
	{
		// GetInt returns 0 when the key is missing, so the profile is sent on the first launch
		// only. The flag is saved before logging, so a send that fails is never retried.
		if(PlayerPrefs.GetInt("DeviceInfoOnlyOnce") == 0)
		{
			PlayerPrefs.SetInt("DeviceInfoOnlyOnce", 1);
			PlayerPrefs.Save();

			string eventName = "DeviceInfo";
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add("Device_OSInfo", "" + SystemInfo.operatingSystem);
			dictionary.Add("Device_Brand", "" + SystemInfo.deviceModel);
			dictionary.Add("Device_ProcessorCount", "" + SystemInfo.processorCount);
			dictionary.Add("Device_ProcessorType", "" + SystemInfo.processorType);
			dictionary.Add("Device_SystemMemory", "" + SystemInfo.systemMemorySize);
			dictionary.Add("Device_GraphicsMemory", "" + SystemInfo.graphicsMemorySize);

			LogEventWithParams(eventName, dictionary);
		}
	}

	/// <summary>
	/// Conditional removes calls to this method from builds without UNITY_EDITOR, so it reports
	/// through LogError only inside the editor.
	/// </summary>
	[Conditional("UNITY_EDITOR")]
	private void Assert(bool condition, string message, UnityEngine.Object context)
	{
		if (condition)
			return;
		
		UnityEngine.Debug.LogError(message, context);
	}
	
	[Conditional("UNITY_EDITOR")]
	private void AssertNotNull(object target, string message, UnityEngine.Object context)
	{
	}
}
