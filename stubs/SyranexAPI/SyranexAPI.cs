// Stand-in for the VR platform SDK's store and trial service: it answers unpaid and keeps a small trial allowance.
using System;
using System.Collections.Generic;

namespace Assets.SyranexAPI.Scripts
{
	public class SyranexAPI
	{
		public static SyranexAPI Instance = new SyranexAPI();
		public static EventHandler TrialChanged;

		public bool IsPurchased { get; set; }
		public bool PremiumCodeActive { get; set; }
		public Dictionary<string, int> Trials = new Dictionary<string, int> { { "default", 3 } };

		public void SetTrialsData(string key, int value)
		{
			Trials[key] = value;
			UnityEngine.Debug.Log("Trials left for " + key + ": " + value);
			TrialChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
