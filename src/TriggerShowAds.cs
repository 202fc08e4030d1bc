/*
 * Overrides the TriggerEyes actions: starting plays the activation animation and, after
 * activationTime seconds, calls ForceShowVideo; stopping cancels that wait and returns to idle.
 */
using System.Collections;
using UnityEngine;

public class TriggerShowAds : TriggerEyes
{

    [SerializeField]
    private Animator sphereAnimator;

    [SerializeField]
    private float activationTime = 3f;

    void Start()
    {
        FindObjectOfType<CallAds>().CallVast3D();
    }

    public override void StartAction()
    {
        StartCoroutine(ActivateAds());
        sphereAnimator.Play("ads_sphere_activation");
    }

    public override void StopAction()
    {
        // A stop before activationTime elapses cancels the pending ActivateAds, so ForceShowVideo
        // is never reached.
        StopAllCoroutines();
        sphereAnimator.Play("ads_sphere_idle");
    }

    private IEnumerator ActivateAds()
    {
        FindObjectOfType<CallAds>().CallVast3D();
        yield return new WaitForSeconds(activationTime);
        Debug.Log("TRY TO FORCE SHOW 360 ADS!");
        FindObjectOfType<CallAds>().ForceShowVideo();
    }

}
