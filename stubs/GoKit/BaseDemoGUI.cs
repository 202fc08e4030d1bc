// Stand-in for the GoKit tween library: BaseDemoGUI, its demos' "play" button.
using UnityEngine;

public class BaseDemoGUI : MonoBehaviour
{
	protected AbstractGoTween _tween;

	void OnGUI()
	{
		if (GUILayout.Button("play"))
			_tween.play();
	}
}
