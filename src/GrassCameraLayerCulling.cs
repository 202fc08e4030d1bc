using UnityEngine;

public class GrassCameraLayerCulling : MonoBehaviour {

	// Public property
	
	
	public Camera cameraLeft;
	public Camera cameraRight;
	public float distance = 15f;
	
	void Start () {
				
		// One entry per layer. Zero keeps the camera's far plane, so only layer 10 is culled at
		// distance.
		float [] dist = new float[32];
		dist[10] = distance;
		
		cameraLeft.layerCullDistances = dist;
		cameraRight.layerCullDistances = dist;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
