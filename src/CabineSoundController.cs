/*
 * Plays one chosen AudioSource from triggeredSounds from its start and silences every other entry
 * flagged offifOtherSound; entries without that flag keep playing.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.SyranexAPI.Scripts.UI;

public class CabineSoundController : MonoBehaviour {

	[System.Serializable]
	public class SoundCabineWithTrigger{
		public string name;
		public bool offifOtherSound;
		public AudioSource audio;
	}
	public List<SoundCabineWithTrigger> triggeredSounds;



	/// <summary>
	/// If triggeredAS matches no entry, nothing plays, but flagged entries are still stopped.
	/// </summary>
	public void onSound( AudioSource triggeredAS)
	{
		foreach(SoundCabineWithTrigger dependentSound in triggeredSounds)
		{
			if(dependentSound.audio == triggeredAS)
			{
				dependentSound.audio.time = 0f;
				dependentSound.audio.gameObject.SetActive(true);
				dependentSound.audio.Play();
			}
			else
			{

				if(dependentSound.offifOtherSound) 
				{
					disableSound(dependentSound.audio);
				}
			}
		}
	}

	/// <summary>
	/// Rewinds the source before deactivating its GameObject.
	/// </summary>
	public void disableSound(AudioSource a)
	{
		a.Stop();
		a.time = 0f;
		a.gameObject.SetActive(false);
	}

}
