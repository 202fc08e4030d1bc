/*
 * Finds the target's AudioSource once in Awake. When triggered, it passes that source to onSound
 * on the cabin's CabineSoundController, and logs an error if either the source or the controller
 * is missing.
 */
using UnityEngine;

public class SoundCabineTrigger : TriggerBase {
	
	private AudioSource _audio=null;
	void Awake(){
		_audio = TargetObject.GetComponent<AudioSource> ();
		
		if (_audio==null){
			Debug.LogError("AudioSource was not found at the TargetObject!");
		}
	}
	
	public override void Activate(Cabin cab){
		
	
		
		// get first found CabineSoundController
		CabineSoundController csc = cab.GetComponent <CabineSoundController> ();
		if (csc != null) {
			csc.onSound(_audio);
		} else {
			Debug.LogError("No CabineSoundController component found on cabin");
		}
	}
}
