/*
 * Caps the frame rate at 60 and enables mouse look only in the Windows editor; Look(true)
 * reapplies that rule.
 */
using UnityEngine;

public class PlatformController : MonoBehaviour {

	public MouseLook ml;
	void Start () {
		StartLook();

		Application.targetFrameRate = 60;
	}

	private void StartLook()
	{	
		bool isPC = Application.platform == RuntimePlatform.WindowsEditor;
		
		ml.enabled = (isPC);
	}

	public void Look(bool value)
	{
		if(value) StartLook();
		else {
			ml.enabled = false;
		}
	}
}
