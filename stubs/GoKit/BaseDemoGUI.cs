// Stand-in for the GoKit tween library: BaseDemoGUI, its demos' "play" button.
using UnityEngine;

public class BaseDemoGUI : MonoBehaviour
{
	protected AbstractGoTween _tween;

	// Protected so that the engine's by-name lookup on a subclass finds it.
	protected void OnGUI()
	{
		if (GUILayout.Button("play"))
			_tween.play();
	}
}
