/*
 * Counts fixed-step time from Start. For the first two seconds, each step stops the video and its
 * coroutines, sets the volume and hides the parent mesh. Between 2 and 3 seconds nothing happens.
 * On the first step between 3 and 3.5 seconds, it reloads the same file, plays it, seeks to 1 and
 * shows the mesh. notTriggered keeps that reload to a single run.
 */
using UnityEngine;

public class VideoPlayCheck : MonoBehaviour 
{
	public MediaPlayerCtrl videoScript;

	public float volume;

	public float elapsed;

	private bool notTriggered;

	// Use this for initialization
	void Start () 
	{
		elapsed = 0f;
		notTriggered = true;
	}

	void FixedUpdate () 
	{
		elapsed += Time.fixedDeltaTime;

		if(elapsed > 0f && elapsed < 2f)
		{
			videoScript.Stop();
			videoScript.StopAllCoroutines();
			videoScript.SetVolume(volume);
			videoScript.GetComponentInParent<MeshRenderer>().enabled = false;
		}
		else
		{
			if(elapsed > 3f && elapsed < 3.5f && notTriggered)
			{
				videoScript.Load(videoScript.m_strFileName);
				videoScript.Play();
				videoScript.SeekTo(1);
				videoScript.GetComponentInParent<MeshRenderer>().enabled = true;
				notTriggered = false;
			}
		}
	}
}
