/*
 * Data Cabin reads on entry: target speed, duration and easing.
 */
using UnityEngine;

public class Speeder : MonoBehaviour
{
    public float TargetSpeed = 5f;
    public float TransitionTime = 3f;
    public GoEaseType Easing = GoEaseType.CubicIn;
}
