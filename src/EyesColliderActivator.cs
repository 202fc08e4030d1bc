/*
 * On trigger entry, clears the levers' shared started flag and re-enables the eyes collider.
 */
using UnityEngine;

public class EyesColliderActivator : MonoBehaviour 
{
	public CapsuleCollider EyesCollider;
	private void OnTriggerEnter(Collider c)
	{
		TriggerLever.IsStarted=false;
		EyesCollider.enabled=true;
		
		
	}
}
