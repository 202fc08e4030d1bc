/*
 * Base for components the cabin activates on entering their collider.
 */
using UnityEngine;

public abstract class TriggerBase : MonoBehaviour
{
    public GameObject TargetObject;
    public abstract void Activate(Cabin cab);
}
