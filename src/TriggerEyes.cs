/*
 * Base whose StartAction and StopAction Eyes calls; both do nothing here.
 */
using UnityEngine;

public class TriggerEyes : MonoBehaviour 
{
	
	public virtual void StartAction(){
	
	}

	public virtual void StopAction(){

	}
}
