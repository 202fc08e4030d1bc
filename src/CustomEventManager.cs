/*
 * Keeps one persistent manager that reports loading time and gathers gaze time per object. Loading
 * level 2 sends an ObjectProcess event with the seconds since AdSphereLoadingStarted and fills
 * HeatMapDict with the container's children at zero. Loading any other level clears the
 * dictionary. While level 2 runs, Update casts a ray from the VR camera each frame and adds the
 * frame time to any looktarget object it hits.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.SyranexAPI.Scripts;
public class CustomEventManager : MonoBehaviour {

	
	// Static singleton property
	public static CustomEventManager Instance;
	public Transform CTransform;
	public float EventFireRate;
	private float nextEvent;
	public float AdSphereLoadingStarted;
	public float AdSphereLoadingFinished;
	private Transform HeatMapObjectContainer;
	public Dictionary<GameObject ,float> HeatMapDict = new Dictionary<GameObject, float>();
	public bool IconCaptured = false;
	public float IconCaptureTime=0;
	public enum SphereAdEvents{
		ViewFocus = 1,
		ObjectAction = 2,
		ObjectProcess = 3,
		HitMap=4
		
		
	}
	
	void Awake () {
		
		// Set in Awake so other scripts can reach the manager from their Start onward.
		Instance = gameObject.GetComponent<CustomEventManager>(); 
		
	}
	
	
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	
	
	void  OnLevelWasLoaded  ( int  level  )
	{
		if (level == 2) {
			
			float time = Time.time - AdSphereLoadingStarted;
			string[] details = new string[10];
			details[0] = "AdvSphere"+1;
			details[1] = "Download";
			details[2] = time.ToString();
			SyranexAPIEvents.Instance.SendCustomEvent ((int)SphereAdEvents.ObjectProcess,details,string.Empty);
			AdSphereLoadingStarted=0;
			HeatMapObjectContainer = GameObject.Find ("HeatMapObjectContainer").transform;
			// Filling only an empty dictionary keeps Add from throwing on duplicate keys when
			// level 2 is loaded twice in a row.
			if (HeatMapDict.Count == 0) {
				foreach (Transform item in HeatMapObjectContainer) {
					if (item != HeatMapObjectContainer)
						HeatMapDict.Add (item.gameObject, 0);
				}
			}

			IconCaptured = false;
			IconCaptureTime =0;
		} 
		else {

			HeatMapDict.Clear();
		}
	}
	// Update is called once per frame
	void Update () 
	{


		// The camera is looked up by name each frame until found; until then Update does nothing.
		if (CTransform == null) {
			GameObject vrCamera = GameObject.Find ("VRCamera");
			if (vrCamera != null)
				CTransform = vrCamera.transform;
		}
		if (CTransform == null) {
			return;
		}
		switch (Application.loadedLevel) {
		case 1:
			break;
		case 2:
                //hitmap

			RaycastHit hit;
			if (Physics.Raycast (CTransform.position, CTransform.forward, out hit)) {
				GameObject obj = hit.collider.gameObject;
				if (obj.tag == "looktarget"){
					// The indexer throws for a looktarget object that is not a child of
					// HeatMapObjectContainer, so every such object must sit in that container.
					HeatMapDict[obj] += Time.deltaTime;
				}
			
			}
			break;
		}
	}


}
