/*
 * On start, posts a JSON description of the device's hardware, operating system and application
 * name to deviceInfoUrl as the form field data.
 */
using UnityEngine;
using System.Collections;

public class SendDeviceIDScript : MonoBehaviour 
{
	public string bundleName;
	public string deviceInfoUrl = "http://192.168.1.169:6545/deviceinfo";

	void Start () 
	{
		StartCoroutine (SendDeviceID ());
		
	}

	public string GetProjectName()
	{

		 
		// The suffix is added to bundleName itself, so it stays there for any later call.
		if(Application.loadedLevel == 0) 
			bundleName +="_SyranexStore";
		return bundleName;
	
	}


	
	IEnumerator SendDeviceID() 
	{
		WWWForm formData = new WWWForm();
		// The JSON is built by concatenation with no escaping, and every value, numbers and
		// booleans included, is written as a string.
		string jsonStr ="{";
		
		jsonStr += "\"device_id\":\"" + SystemInfo.deviceUniqueIdentifier + "\"," ;
		jsonStr += "\"device_model\":\"" + SystemInfo.deviceModel + "\"," ;
		jsonStr += "\"device_graphicMemorySize\":\"" + SystemInfo.graphicsMemorySize + "\"," ;
		jsonStr += "\"device_maxTextureSize\":\"" + SystemInfo.maxTextureSize + "\"," ;
		jsonStr += "\"device_supportsAccelerometer\":\"" + SystemInfo.supportsAccelerometer + "\"," ;
		jsonStr += "\"device_supportsGyroscope\":\"" +  SystemInfo.supportsGyroscope + "\"," ;
		jsonStr += "\"device_operatingSystemInfo\":\"" + SystemInfo.operatingSystem + "\","  ;
		jsonStr += "\"device_operatingSystem\":\"Android\"," ;
		jsonStr += "\"application_name\":\"" + GetProjectName() + "\"," ;
		jsonStr += "\"device_systemMemorySize\":\"" + SystemInfo.systemMemorySize + "\"}"  ;
		
		
		
		
		
		formData.AddField( "data", jsonStr );
		WWW www = new WWW (deviceInfoUrl, formData );
		// Yielding makes the coroutine wait for the request to finish; the response is not read.
		yield return www;
		
	}


	// Update is called once per frame
	void Update () 
	{
	
	}
}
