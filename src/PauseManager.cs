using UnityEngine;

public class PauseManager : MonoBehaviour 
{
	private Canvas canvas;

	// Use this for initialization
	void Start () 
	{
		canvas = GetComponent<Canvas>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			canvas.enabled = !canvas.enabled;
			Pause();
		}
	}


	public void Pause()
	{
		// Any scale other than zero becomes zero, so back-key presses alternate freeze and resume.
		Time.timeScale = Time.timeScale == 0 ? 1 : 0;
	}

	public void Quit()
    {
        Application.Quit();
    }
}
