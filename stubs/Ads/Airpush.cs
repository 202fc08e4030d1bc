// Stand-in for the Airpush ad SDK: caches an ad at once and plays it for a few seconds.
using System;
using UnityEngine;

namespace AirpushSDK
{
	public class AdListenerManager : MonoBehaviour
	{
		public Action<string> OnErrorOccurred;
		public Action OnAdStarted, OnAdDestroyed, OnAdCashed;
	}
}

public class CallAdManager : MonoBehaviour
{
	public float adLength = 5f;
	bool cached;

	AirpushSDK.AdListenerManager Listener() { return FindObjectOfType<AirpushSDK.AdListenerManager>(); }

	public void call_Vast3D()
	{
		cached = true;
		Debug.Log("Ad cached");
		Listener().OnAdCashed?.Invoke();
	}

	public void call_ShowCachedAd()
	{
		if (!cached)
		{
			Listener().OnErrorOccurred?.Invoke("No ad cached");
			return;
		}
		cached = false;
		Listener().OnAdStarted?.Invoke();
		Invoke("AdPlayed", adLength);
	}

	void AdPlayed() { Listener().OnAdDestroyed?.Invoke(); }
}
