/*
 * Sends session-start and event analytics as form posts to an HTTP endpoint. When a live post
 * fails, it stores the post in a small ring of binary files so it can be re-sent later.
 * AnalyticsCheck is a persistent singleton: Start schedules the session post and LogEvent builds
 * event posts. Both go through SendWWWRequest, whose coroutine removes a replayed entry once it
 * succeeds, or saves a failed live post. CheckForOfflineEntry replays stored entries only after
 * InternetReachabilityVerifier reports a verified connection. GetLocation fills static City and
 * Country from the device position and a reverse-geocoding lookup, and SaveData does the file
 * storage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;
using RenmeLia.DeviceNativeFeature;
using LitJson;
using UnityEngine.SceneManagement;
public class AnalyticsCheck : MonoBehaviour {

	/// <summary>
	/// Backing field for Instance; set either by Awake or by the lazy scene lookup in the getter.
	/// </summary>
	private static AnalyticsCheck sInstance;
	/// <summary>
	/// Looked up in Start; if no verifier exists in the scene it stays null and
	/// CheckForOfflineEntry never replays anything.
	/// </summary>
	private InternetReachabilityVerifier internetcheck;
	string sTitle;
	byte[] wwwBody;

	#region OfflineData
	/// <summary>
	/// One queued request; uniqueKey is the GUID passed through SendWWWRequest, and webRequestType
	/// holds the enum as an int (0 session, 1 event). Serializable is required for BinaryFormatter
	/// to write it.
	/// </summary>
	[Serializable]
	public class OfflineAnalyticConatainerObject
	{
		public string uniqueKey;
		public int webRequestType;
		public byte[] formData;
		public Dictionary<string, string> headers = new Dictionary<string, string> ();
	}


	/// <summary>
	/// The whole content of one offline file; SaveOffLineAnalytic treats a list with
	/// mOffLineDataEntryLimit entries as full.
	/// </summary>
	[Serializable]
	public class OfflineAnalyticConatainerList
	{
		public List<OfflineAnalyticConatainerObject> OfflineAnalyticConatainerObjectlist = new List<OfflineAnalyticConatainerObject>();
	}

	// data in context to find analytic data URL
	public enum WebRequestType
	{
		SESSION,
		EVENT

	}
	#endregion

	/// <summary>
	/// Returns null if no AnalyticsCheck exists in the scene; a found instance is kept across scene
	/// loads.
	/// </summary>
	public static AnalyticsCheck Instance
	{
		get
		{
			if (sInstance == null)
			{
				sInstance = FindObjectOfType<AnalyticsCheck>();
				// only if sInstance is not null.
				if (sInstance != null)
				{
					DontDestroyOnLoad(sInstance.gameObject);
				}
			}

			return sInstance;
		}
	}
	/// <summary>
	/// The first instance keeps itself across scene loads; any later copy destroys its whole
	/// GameObject, so only the first one ever sends.
	/// </summary>
	void Awake() 
	{
		if (sInstance == null)
		{
			sInstance = this;
			DontDestroyOnLoad(this);
		}
		if (this != sInstance)
		{
			Destroy(gameObject);
		}
	}
	string UniquesessionId;
	/// <summary>
	/// Files are named by appending a slot index, OfflineData0 to OfflineData3 with the limits
	/// below, giving room for 4 × 20 = 80 entries before the ring wraps.
	/// </summary>
	string mOfflineFileName = "OfflineData";
	int mOffLineDataEntryLimit = 20;
	int mOffLineDataFileLimit = 4;
	// Use this for initialization
	void Start () {
		InitAnalytic ();
		if (internetcheck == null) {
			internetcheck = (InternetReachabilityVerifier)FindObjectOfType (typeof(InternetReachabilityVerifier));
		}

	}
	#region Analytics
	/// <summary>
	/// Sent as the Authorization header value on every session and event post.
	/// </summary>
	string mAnalyticKey = "key=YOUR_ANALYTICS_KEY";
	string mSessionURL = "https://analytics.example/jet/analyticsapi/1.0/sessionstart";
	string mEventURL =  "https://analytics.example/jet/analyticsapi/1.0/events";

	/// <summary>
	/// On success, a replayed entry is removed from disk by its id. On failure, a live post is
	/// saved offline, while a failed replay is only logged and stays in its file for the next
	/// replay. Success means the error string is null or empty.
	/// </summary>
	IEnumerator WaitForRequest(WWW www, WebRequestType webRequestType_, byte[]byteArraydata_,Dictionary<string,string> headers_, string uniqueId_, bool isOfflineRequest_ = false)
	{
		yield return www;
		// check for errors
		if (string.IsNullOrEmpty (www.error)) {
			Debug.Log ("WWW Test: JetAnalytics" + www.text);
			if (isOfflineRequest_) {
				RemoveOfflineEntry (uniqueId_);
			}
		} else {
			Debug.Log ("WWW Error: " + www.error);
			if (!isOfflineRequest_) { 
				SaveOffLineAnalytic (webRequestType_, byteArraydata_, headers_, uniqueId_);
			} else {
				Debug.LogError ("Offline Enry Also Not Send") ;
			}

		}

	}

	/// <summary>
	/// Waits 8 seconds, then reads GetLocation's static City and Country as they are at that
	/// moment; they are null until the geocode reply has been parsed.
	/// </summary>
	IEnumerator StartSession(){
		yield return new WaitForSeconds (8);
		string url = mSessionURL;
		WWWForm form = new WWWForm ();
		form.AddField ("time_stamp", DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss"));
		form.AddField ("device_id", SystemInfo.deviceUniqueIdentifier);

		// This GUID is only the offline storage key; the posted session_id comes from GameManager
		// instead.
		string sessionId=Guid.NewGuid().ToString ();
		form.AddField ("session_id", GameManager.SharedInstance.UniquesessionId);
		form.AddField ("user_code", string.Empty);
		// If either GameManager flag is set, both location fields are sent as "NA" instead of the
		// GetLocation values.
		if (GameManager.SharedInstance.isTimedOut || GameManager.SharedInstance.isLocationEnabled)  
		{
			form.AddField ("country", "NA");
			form.AddField ("city","NA");

		} 
		else
		{
			form.AddField ("country", GetLocation.Country);
			Debug.Log("GetLocation.Country" + GetLocation.Country) ;

			form.AddField ("city", GetLocation.City);
			Debug.Log("GetLocation.Country" + GetLocation.City) ;

		}
		form.AddField ("make_model", SystemInfo.deviceModel);
		form.AddField ("OS", Application.platform.ToString());
		form.AddField ("language", SystemLanguage().ToString());
		string osVersion=SystemInfo.operatingSystem;
		// Example: "A (x) B (y)" becomes "A  B " once each bracketed part is removed, and TrimEnd
		// then gives "A  B".
		sTitle=RemoveBetween(osVersion, '(',')');
		sTitle = sTitle.TrimEnd();
		form.AddField ("os_version", sTitle);
		form.AddField ("game_id", Application.identifier);
		form.AddField ("game_version", Application.version);
		form.AddField ("source_of_acquisition", string.Empty);



		// Starts from the WWWForm headers (content type) and adds Authorization; the same
		// dictionary is stored if the post is saved offline.
		Dictionary<string, string> headers = form.headers;
		headers["Authorization"] = mAnalyticKey;




		SendWWWRequest (url, form.data, headers, WebRequestType.SESSION, sessionId);
	}

	/// <summary>
	/// The WWW starts sending when constructed. The coroutine is given the body, headers and id so
	/// that a failure can be stored without rebuilding the form.
	/// </summary>
	void SendWWWRequest(string url_, byte[]formdata_,Dictionary<string,string> headers_, WebRequestType webRequestType, string uniqueId_, bool isOfflineRequest_ = false)
	{
		WWW www = new WWW (url_, formdata_, headers_);
		Debug.Log("GetLocation.Country Event" + url_) ;
		wwwBody = formdata_;
		StartCoroutine (WaitForRequest (www,webRequestType, formdata_, headers_, uniqueId_, isOfflineRequest_));
	}

	/// <summary>
	/// Each call builds a new form with a fresh GUID as its offline key and sends every parameter
	/// as paramN, so fifteen fields are always posted.
	/// </summary>
	public void LogEvent(string EventName, string Param1, string Param2, string Param3, string Param4, string Param5, string Param6, string Param7, string Param8, string Param9, string Param10, string Param11, string Param12, string Param13, string Param14,string Param15)
	{
		Debug.Log("GetLocation.Country Event" + EventName) ;
		string url = mEventURL;
		WWWForm form = new WWWForm ();
		form.AddField ("event_name", EventName);

		form.AddField ("time_stamp", DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss"));
		form.AddField ("device_id", SystemInfo.deviceUniqueIdentifier);

		string eventId=Guid.NewGuid().ToString ();
		form.AddField ("session_id", GameManager.SharedInstance.UniquesessionId);
		form.AddField ("user_code", string.Empty);
		form.AddField ("game_id", Application.identifier);
		form.AddField ("game_version", Application.version);
		form.AddField ("param1", Param1);
		form.AddField ("param2", Param2);
		form.AddField ("param3", Param3);
		form.AddField ("param4", Param4);
		form.AddField ("param5", Param5);
		form.AddField ("param6", Param6);
		form.AddField ("param7", Param7);
		form.AddField ("param8", Param8);
		form.AddField ("param9", Param9);
		form.AddField ("param10", Param10);
		form.AddField ("param11", Param11);
		form.AddField ("param12", Param12);
		form.AddField ("param13", Param13);
		form.AddField ("param14", Param14);
		form.AddField ("param15", Param15);
		Dictionary<string, string> headers = form.headers;
		headers["Authorization"] = mAnalyticKey;
		SendWWWRequest (url, form.data, headers, WebRequestType.EVENT, eventId);

	}


	SystemLanguage SystemLanguage()
	{
		return Application.systemLanguage;
	}
	/// <summary>
	/// Both characters are escaped with a backslash, so brackets stay literal in the pattern. The
	/// lazy .*? removes each pair separately rather than everything from the first opening
	/// character to the last closing one.
	/// </summary>
	string RemoveBetween(string s, char begin, char end) {
		Regex regex = new Regex(string.Format(@"\{0}.*?\{1}", begin, end));
		return regex.Replace(s, string.Empty);
	}

	#endregion

	#region Offline
	/// <summary>
	/// Picks the first slot whose file is missing or holds fewer than 20 entries and appends the
	/// request there.
	/// </summary>
	void SaveOffLineAnalytic(WebRequestType webRequestType_, byte[]formdata_,Dictionary<string,string> headers_, string uniqueId_)
	{
		OfflineAnalyticConatainerObject tempOfflineAnalyticConatainerObject = new OfflineAnalyticConatainerObject (); 
		tempOfflineAnalyticConatainerObject.formData = formdata_;
		tempOfflineAnalyticConatainerObject.webRequestType =(int) webRequestType_;
		tempOfflineAnalyticConatainerObject.headers = headers_;
		tempOfflineAnalyticConatainerObject.uniqueKey = uniqueId_;
		string getfileName  = null;
		int totalFilesFilled = 0;
		//Check file with minimus entries
		for (int i = 0; i < mOffLineDataFileLimit; i++) {

			// LoadLocalFile returns null when the file does not exist, which makes that slot
			// available at once.
			OfflineAnalyticConatainerList tempOfflineAnalyticConatainerList = (OfflineAnalyticConatainerList)SaveData.LoadLocalFile (mOfflineFileName + i);
			if (tempOfflineAnalyticConatainerList != null) {
				if (tempOfflineAnalyticConatainerList.OfflineAnalyticConatainerObjectlist.Count < mOffLineDataEntryLimit) {

					getfileName = mOfflineFileName + i;
					break;
				}
				else
				{
					totalFilesFilled++;
				}
			} else {
				getfileName = mOfflineFileName + i;
				break;
			}



		}
		// The counter reaches the file limit only if the loop never broke. Example: all four full
		// and stored index 3 gives file OfflineData3, and the stored index wraps to 0. The entry
		// is then appended to that file even though it is already full.
		if (totalFilesFilled == mOffLineDataFileLimit) {
			getfileName = mOfflineFileName + PlayerPrefs.GetInt ("OfflineFileLastSaved", 0);

			int lastsaved = PlayerPrefs.GetInt ("OfflineFileLastSaved", 0);
			lastsaved++;
			if (lastsaved == mOffLineDataFileLimit) {
				lastsaved = 0;
			}
			PlayerPrefs.SetInt ("OfflineFileLastSaved", lastsaved);


		}
		OfflineAnalyticConatainerList temp;
		// Reloads the chosen file; a missing file yields a new empty list.
		object tempdata = SaveData.LoadLocalFile (getfileName);
		if (tempdata == null) {
			temp = new OfflineAnalyticConatainerList ();
		} else {
			temp = (OfflineAnalyticConatainerList)tempdata;
		}
		temp.OfflineAnalyticConatainerObjectlist.Add (tempOfflineAnalyticConatainerObject);
		SaveData.StoreLocalFile (getfileName, temp);
	}

	/// <summary>
	/// Resends every stored entry with isOfflineRequest true, yielding a frame between sends.
	/// Entries leave the files only when WaitForRequest later sees success and calls
	/// RemoveOfflineEntry. Type 1 maps to the event URL and any other value to the session URL.
	/// </summary>
	IEnumerator  UpdateOfflineAnalyticRequest()

	{
		for (int i = 0; i < mOffLineDataFileLimit; i++) {
			if (SaveData.LoadLocalFile (mOfflineFileName + i) != null) {

				OfflineAnalyticConatainerList tempOfflineAnalyticConatainerList = (OfflineAnalyticConatainerList)SaveData.LoadLocalFile (mOfflineFileName + i);

				for (int j = 0; j < tempOfflineAnalyticConatainerList.OfflineAnalyticConatainerObjectlist.Count; j++) {
					string url =  tempOfflineAnalyticConatainerList.OfflineAnalyticConatainerObjectlist [j].webRequestType == 1 ?mEventURL : mSessionURL;


					SendWWWRequest(url, tempOfflineAnalyticConatainerList.OfflineAnalyticConatainerObjectlist[j].formData,tempOfflineAnalyticConatainerList.OfflineAnalyticConatainerObjectlist[j].headers, (WebRequestType)tempOfflineAnalyticConatainerList.OfflineAnalyticConatainerObjectlist[j].webRequestType, tempOfflineAnalyticConatainerList.OfflineAnalyticConatainerObjectlist[j].uniqueKey, true);
					yield return new WaitForEndOfFrame();
				}

			}
		}

	}

	/// <summary>
	/// Scans the files in slot order, removes the first entry whose key matches, rewrites that file
	/// and stops; with no match nothing is written.
	/// </summary>
	void RemoveOfflineEntry(string guid_)
	{
		for (int i = 0; i < mOffLineDataFileLimit; i++) {
			object tempdata = SaveData.LoadLocalFile(mOfflineFileName + i);
			if(tempdata != null)
			{
				OfflineAnalyticConatainerList TempOfflineAnalyticConatainerList = (OfflineAnalyticConatainerList)tempdata;
				OfflineAnalyticConatainerObject temp = TempOfflineAnalyticConatainerList.OfflineAnalyticConatainerObjectlist.Find(obj1 => obj1.uniqueKey == guid_);
				if(temp!=null)
				{
					int index = TempOfflineAnalyticConatainerList.OfflineAnalyticConatainerObjectlist.FindIndex(obj => obj.uniqueKey == guid_);
					TempOfflineAnalyticConatainerList.OfflineAnalyticConatainerObjectlist.RemoveAt(index);
					SaveData.StoreLocalFile (mOfflineFileName + i, TempOfflineAnalyticConatainerList);
					break;
				}
			}
		}
	}
	#endregion


	/// <summary>
	/// Called from Start; each further call schedules another delayed session post.
	/// </summary>
	public void InitAnalytic()
	{
		StartCoroutine(StartSession());
	}

	/// <summary>
	/// Replay starts only when the verifier status is NetVerified; any other status, or a missing
	/// verifier, does nothing.
	/// </summary>
	public void CheckForOfflineEntry()
	{
		if (internetcheck != null) {
			if (internetcheck.status == InternetReachabilityVerifier.Status.NetVerified) {
				StartCoroutine (UpdateOfflineAnalyticRequest ());
			}

		}
	}
}



#region GetLocation
/// <summary>
/// Static City, Country and CurrentLocation are shared with AnalyticsCheck, which reads them when
/// building the session post.
/// </summary>
public class GetLocation: MonoBehaviour {

	float lattitude;
	float longitude;
	public static String City;
	public static string Country;
	public static String CurrentLocation;
	public static string LocationData;


	/// <summary>
	/// If location is disabled by the user, it sets GameManager's isLocationEnabled flag and stops.
	/// Otherwise it waits up to six one-second steps for initialisation, then stops on timeout or
	/// failure, or reads latitude and longitude and requests a reverse geocode.
	/// </summary>
	IEnumerator Start()
	{
		
		// Check if the user has location service enabled.
		if (!Input.location.isEnabledByUser) {
			GameManager.SharedInstance.isLocationEnabled = true;
			Debug.Log ("not enabled");
			yield break;
		}
		Input.location.Start();

		// Wait until service initializes
		int maxWait = 6;
		while (Input.location.status ==LocationServiceStatus.Initializing && maxWait > 0)
		{
			yield return new WaitForSeconds(1);
			maxWait--;
		}

		// The body always ends with yield break, so it runs at most once. maxWait is 0 after six
		// full waits, even if the status changed during the last one.
		while (maxWait < 1) {
			GameManager.SharedInstance.isTimedOut = true;
			Input.location.Stop();
			print ("Timed out GameManager.SharedInstance.isTimedOut" +GameManager.SharedInstance.isTimedOut);
			yield break;
		}

		if (Input.location.status ==LocationServiceStatus.Failed)
		{
			print("Unable to determine device location");
			Input.location.Stop();
			yield break;
		}
		else
		{
			// Access granted and location value could be retrieved
			
		 lattitude = Input .location.lastData.latitude;
		 longitude =Input .location.lastData.longitude;

			print("Location: " + Input .location.lastData.latitude + " " + Input .location.lastData.longitude + " " + Input .location.lastData.altitude + " " + Input .location.lastData.horizontalAccuracy + " " + Input .location.lastData.timestamp);
			Debug.Log("lat>>>>>>>>>>>>inside " + lattitude + "lng"+longitude);
			Input.location.Stop();
		}


		// Invariant culture keeps the decimal separator a dot whatever the device locale, e.g.
		// 12.5 rather than "12,5".
		string  urlMaps="https://maps.googleapis.com/maps/api/geocode/json?latlng="+lattitude.ToString(System.Globalization.CultureInfo.InvariantCulture)+","+longitude.ToString(System.Globalization.CultureInfo.InvariantCulture);
		WWW tokenRequest=new WWW(urlMaps);
		StartCoroutine(WaitForRequest(tokenRequest));
	}
	IEnumerator WaitForRequest(WWW www)
	{
		yield return www;
		// check for errors
		if (www.error == null) {
			Debug.Log ("WWW Test: " + www.text);
			Processjson (www.text);
		} else {
			Debug.Log ("WWW Error: " + www.error);

		}

	}


	/// <summary>
	/// Reads only the first result: city from address component 4, country from component 7, and
	/// the full address from formatted_address.
	/// </summary>
	void Processjson(string jsonString)
	{




		JsonData jsonData=JsonMapper.ToObject(jsonString);
		parseJSON parsejson=new parseJSON();
		//Locality

		Debug.Log("parsejson.Locality" + parsejson.LocalityCity + "parsejson.Country" + parsejson.Country);
		parsejson.LocalityCity=((jsonData["results"][0]["address_components"][4]))["long_name"].ToString();
		parsejson.Country=((jsonData["results"][0]["address_components"][7])) ["long_name"].ToString();
		parsejson.FullAddress=((jsonData["results"][0])) ["formatted_address"].ToString();
		Debug.Log("parsejson.Locality" + parsejson.LocalityCity + "           parsejson.Country " + parsejson.Country + " parsejson.FullAddress" + parsejson.FullAddress);
		City = parsejson.LocalityCity;
		Country = parsejson.Country;
		CurrentLocation = parsejson.FullAddress;
	}


}
public class parseJSON {

	public string LocalityCity;
	public string Country;
	public string FullAddress;

}
#endregion



#region Save LoadData
/// <summary>
/// Stores objects with BinaryFormatter in persistentDataPath as name plus ".bin".
/// </summary>
public class SaveData
{

	public static bool StoreLocalFile(string _fileName, object _serializableObj)
	{
		System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
		// File.Create replaces any existing file, so each store rewrites the whole list.
		System.IO.FileStream myFileStrm = System.IO.File.Create(Application.persistentDataPath+ "/" +  _fileName + ".bin");
		if (myFileStrm == null) {
			return false;
		}
		formatter.Serialize(myFileStrm, _serializableObj);
		myFileStrm.Close();
		return true;
	}

	/// <summary>
	/// Returns null when the file does not exist; callers cast the result to the type they stored.
	/// </summary>
	public static object LoadLocalFile(string _fileName)
	{
		object result = null;
		if (System.IO.File.Exists(Application.persistentDataPath+ "/"+  _fileName +".bin")) {
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter ();
			System.IO.FileStream myFileStrm = System.IO.File.Open (Application.persistentDataPath+ "/" + _fileName + ".bin", System.IO.FileMode.Open);
			result = formatter.Deserialize (myFileStrm);
			myFileStrm.Close ();
		}        
		return result;
	}

	/// <summary>
	/// Does nothing if the file is absent.
	/// </summary>
	public static void DeleteLocalFile(string _fileName)
	{
		if (System.IO.File.Exists(Application.persistentDataPath+ "/"+  _fileName +".bin")) {
			System.IO.File.Delete (Application.persistentDataPath+ "/"+  _fileName +".bin");
		}
	}

}
#endregion
