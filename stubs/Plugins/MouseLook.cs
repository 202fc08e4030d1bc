// Stand-in for the mouse-look script: only switched on and off here.
using UnityEngine;

public class MouseLook : MonoBehaviour { }
