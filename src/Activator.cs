/*
 * Switches a target on or off when the cabin passes. A target with no children is toggled itself;
 * otherwise each child has its particle emission set, or the child is toggled when it has no
 * particle system.
 */
using UnityEngine;

public class Activator : TriggerBase
{
    public bool ShouldDeactivate = false;
    private ParticleSystem ps;

    public override void Activate(Cabin cab)
    {
        if (TargetObject.transform.childCount == 0)
        {
            TargetObject.SetActive(!ShouldDeactivate);
        }
        else
        {
            foreach (Transform child in TargetObject.transform)
            {
                ps = child.gameObject.GetComponent<ParticleSystem>();
                if (ps != null)
                {
                    // Only emission changes, so particles already emitted finish their lifetime
                    // rather than vanishing.
                    ps.enableEmission = !ShouldDeactivate;
                }
                else
                {
                    child.gameObject.SetActive(!ShouldDeactivate);
                }
            }
        }
    }
}
