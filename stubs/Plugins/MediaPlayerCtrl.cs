// Stand-in for the movie texture player: keeps the file and volume; its position (ms) advances while playing.
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
	public string m_strFileName;
	public float volume;
	bool playing;
	float position;

	public void Load(string fileName) { m_strFileName = fileName; position = 0; }
	public void UnLoad() { playing = false; position = 0; }
	public void Play() { playing = true; }
	public void Stop() { playing = false; }
	public void SetVolume(float value) { volume = value; }
	public void SeekTo(int ms) { position = ms; }
	public int GetSeekPosition() { return (int)position; }

	void Update()
	{
		if (playing) position += Time.deltaTime * 1000;
	}
}
