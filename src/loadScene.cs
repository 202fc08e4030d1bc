using UnityEngine;

public class loadScene : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void loadMyScene()
	{
		// This name must match a scene included in the build settings.
		Application.LoadLevel("cardboard_level_Hexagon");
	}
}
