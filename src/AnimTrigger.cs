/*
 * Plays the named clip on the target's Animation component when triggered, and logs an error if
 * there is none.
 */
using UnityEngine;

public class AnimTrigger : TriggerBase
{
	public string AnimationName;
	
	public override void Activate(Cabin cab)
	{
		Animation a = TargetObject.GetComponent<Animation>();
		if(a != null)
		{
			a.Play(AnimationName);
			Debug.Log(AnimationName + " animation triggered on " + TargetObject);
		}
		else
		{
			Debug.LogError("No Animation component found on " + TargetObject);
		}
	}
}
