/*
 * Adds a ZaprDataSdkPlugin component at Start, then calls its two setup methods in order.
 */
using UnityEngine;

public class ZAPRAdapter : MonoBehaviour
{
	void Start()
	{
		ZaprDataSdkPlugin plugin = gameObject.AddComponent<ZaprDataSdkPlugin>();
		plugin.enableRuntimePermissionRequest(true);
		plugin.startZaprService();
	}
}
