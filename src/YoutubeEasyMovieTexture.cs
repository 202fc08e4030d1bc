/*
 * Picks a random clip from youtubeVideoIdOrUrl and resolves it through YoutubeVideo.Instance into
 * the MediaPlayerCtrl file name. nextVideo cycles to the following clip with wraparound, stopping
 * and unloading the player before loading and playing the new one.
 */
using UnityEngine;

public class YoutubeEasyMovieTexture : MonoBehaviour {

	public string[] youtubeVideoIdOrUrl;

	public int[] loweTime;
	public int[] higherTime;

	public int adIndx; 

	public bool hasLengthCondition;

	public bool invoked;

	void Start () {
	
		invoked = false;
		// Int Random.Range excludes its max, so the starting clip is picked from the whole array.
		adIndx = Random.Range(0,youtubeVideoIdOrUrl.Length);

		LoadYoutubeInTexture ();
	}

	public void LoadYoutubeInTexture()
	{


		gameObject.GetComponent<MediaPlayerCtrl>().m_strFileName = YoutubeVideo.Instance.RequestVideo(youtubeVideoIdOrUrl[adIndx],360);
	
			
	}

	public void nextVideo()
	{
		if(adIndx >= youtubeVideoIdOrUrl.Length - 1)
		{
			adIndx = 0;
		}
		else{
			adIndx ++;
		}
		YoutubeVideo.Instance.StopAllCoroutines();

		gameObject.GetComponent<MediaPlayerCtrl>().Stop();
		gameObject.GetComponent<MediaPlayerCtrl>().UnLoad();

		LoadYoutubeInTexture ();

		gameObject.GetComponent<MediaPlayerCtrl>().Load(gameObject.GetComponent<MediaPlayerCtrl>().m_strFileName);
		gameObject.GetComponent<MediaPlayerCtrl>().Play();


	}

	void FixedUpdate(){


		if(GetComponent<MediaPlayerCtrl>().GetSeekPosition() > higherTime[adIndx] * 1000)
		{
		}

		// When hasLengthCondition is set and the seek position is below 5, playback jumps to this
		// clip's loweTime. Times are stored in seconds and multiplied by 1000, so 12 becomes
		// 12000.
		if(hasLengthCondition && GetComponent<MediaPlayerCtrl>().GetSeekPosition() < 5)
		{
			GetComponent<MediaPlayerCtrl>().SeekTo(loweTime[adIndx] * 1000);
			invoked = true;
		}
	}

	public void OnDestroy(){

		YoutubeVideo.Instance.StopAllCoroutines();
	}

	public void seek()
	{
		GetComponent<MediaPlayerCtrl>().SeekTo(45000);
	}

}
