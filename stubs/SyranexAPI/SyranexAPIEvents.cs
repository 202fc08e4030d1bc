// Stand-in for the VR platform SDK's analytics service: logs each event and keeps it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.SyranexAPI.Scripts
{
	public class SyranexAPIEvents
	{
		public static SyranexAPIEvents Instance = new SyranexAPIEvents();
		public readonly List<(int type, string[] fields)> Sent = new List<(int, string[])>();

		public void SendCustomEvent(int type, string[] fields, string extra)
		{
			Sent.Add((type, fields));
			Debug.Log("Analytics event " + type + ": " + string.Join(", ", fields.Where(f => f != null)) + extra);
		}
	}
}
