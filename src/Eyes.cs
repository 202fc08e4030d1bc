/*
 * Relays this collider's trigger contacts to any TriggerEyes on the other collider. Entering calls
 * StartAction and leaving calls StopAction, so an object reacts only while it stays inside.
 */
using UnityEngine;

public class Eyes : MonoBehaviour {


	private TriggerEyes triggerEnter;
	private TriggerEyes triggerExit;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider collider)
	{
		TriggerEyes trigger = collider.GetComponent <TriggerEyes> ();


		if(trigger) {
			Debug.Log("Trigger!!! "+trigger.name);
			trigger.StartAction();
		}

	}



	void OnTriggerExit(Collider collider)
	{
		TriggerEyes trigger = collider.GetComponent <TriggerEyes> ();
		
		if(trigger) {
		trigger.StopAction();
		}
	}
	

}
