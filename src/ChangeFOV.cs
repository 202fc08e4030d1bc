/*
 * Escape cycles all cameras through four field-of-view values. Menu cycles a strength value sent
 * by message to each camera. Both current indices are shown on a text mesh.
 */
using UnityEngine;

public class ChangeFOV : MonoBehaviour {
	public Camera[] cams;
	public TextMesh text;
	private int numFOV;
	private int numLC;
	float[] fov = {110, 105, 95, 90};
	float[] lc = {0.55f, 0.6f, 0.65f, 0.7f};

	void Start () {
	
	}

	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)){
			numFOV++;
			// Wraps after the last entry; index 0 is applied only after a wrap, because the first
			// press moves to 1.
			if (numFOV >= fov.Length) numFOV = 0 ;
			for (int i = 0; i < cams.Length; i++){
				cams[i].fieldOfView = fov[numFOV];
			}
			text.text = "FOV:"+numFOV+" C:"+numLC;
		}
		if (Input.GetKeyDown(KeyCode.Menu)){
			numLC++;
			if (numLC >= lc.Length) numLC = 0 ;
			for (int i = 0; i < cams.Length; i++){
				cams[i].gameObject.SendMessage("SetStrength", lc[numLC]);
			}
			text.text = "FOV:"+numFOV+" C:"+numLC;
		}
	}
}
