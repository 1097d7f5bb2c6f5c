// Stand-ins of third-party assets in the global namespace: InternetReachabilityVerifier (a script that
// checks the internet can be reached), CameraFilterPack_Blur_Tilt_Shift_V (a camera blur effect) and
// ZaprDataSdkPlugin (the ZAPR data SDK).
using System;
using UnityEngine;

/// <summary>
/// The net counts as verified when requests can go out: when GAME_WWW_BASE is set (see the WWW stand-in).
/// </summary>
public class InternetReachabilityVerifier : MonoBehaviour
{
	public enum Status
	{
		Offline,
		NetVerified
	}

	public Status status
	{
		get { return string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_WWW_BASE")) ? Status.Offline : Status.NetVerified; }
	}
}

/// <summary>
/// Blurs the camera image while enabled; nothing is drawn here.
/// </summary>
public class CameraFilterPack_Blur_Tilt_Shift_V : Behaviour
{
}

/// <summary>
/// The SDK collects data on the phone; here there is none to collect, and no permission to ask.
/// </summary>
public class ZaprDataSdkPlugin : Component
{
	public void enableRuntimePermissionRequest(bool enable)
	{
	}

	public void startZaprService()
	{
	}
}
