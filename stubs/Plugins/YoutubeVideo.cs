// Stand-in for the YouTube address resolver: makes the player's address from the video's id and the quality.
using UnityEngine;

public class YoutubeVideo : MonoBehaviour
{
	public static YoutubeVideo Instance;

	void Awake() { Instance = this; }

	public string RequestVideo(string urlOrId, int quality)
	{
		string id = urlOrId.Contains("v=") ? urlOrId.Substring(urlOrId.IndexOf("v=") + 2).Split('&')[0] : urlOrId.Substring(urlOrId.LastIndexOf('/') + 1);
		return "https://youtube.local/" + id + "/" + quality + "p.mp4";
	}
}
