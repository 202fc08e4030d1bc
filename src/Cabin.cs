/*
 * Drives a cabin that follows a path. Its speed property reads and writes the follower's speed.
 * Each trigger collider it enters can start a tweened speed change, and every TriggerBase on that
 * collider is activated with the cabin passed in.
 */
using UnityEngine;


public class Cabin : MonoBehaviour
{
    private MegaPathFollow follower;

    public float speed
    {
        get
        {
            return follower.speed;
        }
        set
        {
            follower.speed = value;
        }
    }

    private void Awake()
    {
        follower = GetComponent<MegaPathFollow>();
        if (follower == null)
        {
            Debug.LogError("Can't proceed without MegaPathFollow component!");
        }
    }

    Speeder lastSpeeder;
    GoTweenConfig tweenConfig = new GoTweenConfig();
    void OnTriggerEnter(Collider c)
    {
        lastSpeeder = c.GetComponent<Speeder>();
        if (lastSpeeder != null)
        {
            // The one config object is reused, so its properties are cleared before the new target
            // is set. Go then tweens speed toward TargetSpeed over TransitionTime.
            tweenConfig.clearProperties().floatProp("speed", lastSpeeder.TargetSpeed, false).easeType = lastSpeeder.Easing;
            Go.to(this, lastSpeeder.TransitionTime, tweenConfig);
        }
        TriggerBase[] triggers = c.GetComponents<TriggerBase>();
        foreach (TriggerBase trigger in triggers)
        {
            trigger.Activate(this);
        }
    }
}
