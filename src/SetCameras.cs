/*
 * At start, sets near 0.01 and far 400 clip planes on each active camera.
 */
using UnityEngine;

public class SetCameras : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Camera[] cams = GameObject.FindObjectsOfType<Camera>();

		foreach(Camera c in cams)
		{
			c.nearClipPlane = 0.01f;
			c.farClipPlane = 400f;
		}
	
	}
}
