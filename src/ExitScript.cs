using UnityEngine;
using Assets.SyranexAPI.Scripts;

public class ExitScript : MonoBehaviour {

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {



	
		// On Android, the back key arrives as Escape.
		if (Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();     
		}
	}
}
