/*
 * Holds a scene name; its OnGUI draws nothing.
 */
using UnityEngine;

public class GuiButton : MonoBehaviour {

	public string sceneName;

	void OnGUI()
	{
	}
}
