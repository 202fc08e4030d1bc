using UnityEngine;

public class QuitApp : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// GetKey is true while the back key is held, not only on the press.
		if (Input.GetKey(KeyCode.Escape)) {
			Application.Quit();
		}
	}
}
