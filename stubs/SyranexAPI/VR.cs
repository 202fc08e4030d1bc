// Stand-in for the VR platform SDK's camera and input parts: calibration lock, gaze input module, lens correction, freemium panel.
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.SyranexAPI.Scripts
{
	public class SyranexController : MonoBehaviour
	{
		public static bool LockCalibration;
	}

	public class VRInputModule : BaseInputModule { }
}

namespace Assets.SyranexAPI.Scripts.UI
{
	public class LensCorrection : MonoBehaviour
	{
		public float strength;
		void SetStrength(float value) { strength = value; }
	}
}

namespace Assets.SyranexAPI.Scripts.Freemium
{
	/// <summary>
	/// Holds the freemium panel, hidden until the host shows it.
	/// </summary>
	public class FNUIBase : MonoBehaviour
	{
		public static FNUIBase Instance;
		public Transform FreemiumRoot;

		void Awake()
		{
			Instance = this;
			FreemiumRoot = new GameObject("FreemiumRoot").transform;
			FreemiumRoot.parent = transform;
			FreemiumRoot.gameObject.SetActive(false);
		}
	}
}
