/*
 * Checks the ad flow of CallAds, TriggerShowAds and the SyranexAPI trial data against a pair of
 * cameras. An ad counts as shown when both culling masks are 1 << 15, and as hidden when each
 * camera still has its own starting mask. Ads() builds the scene that each test needs, so it must
 * run before any assert that reads left, right or model.
 */
using Assets.SyranexAPI.Scripts;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
	Camera left, right;
	GameObject model;

	CallAds Ads()
	{
		model = new GameObject("EyesModel");
		CallAds ads = Make<CallAds>("Ads");
		ads.m_adManager = ads.gameObject.AddComponent<CallAdManager>();
		ads.ListenerManager = ads.gameObject.AddComponent<AirpushSDK.AdListenerManager>();
		left = Make<Camera>("Left");
		right = Make<Camera>("Right");
		// The two masks differ (0x0F and 0xF0), so AssertAdShown(false) can tell that each camera
		// got back its own mask and not the other camera's.
		left.cullingMask = 0x0F;
		right.cullingMask = 0xF0;
		left.farClipPlane = right.farClipPlane = 500;
		Set(ads, "_leftSyranexCamera", left);
		Set(ads, "_rightSyranexCamera", right);
		Set(ads, "_eyes", model);
		RenderSettings.fog = true;
		Engine.Step();
		return ads;
	}

	void AssertAdShown(bool shown)
	{
		// 1 << 15 is 32768, a mask with only layer 15 set.
		Assert.Equal(shown ? 1 << 15 : 0x0F, left.cullingMask);
		Assert.Equal(shown ? 1 << 15 : 0xF0, right.cullingMask);
	}

	[Fact]
	public void LookingAtTheSphereShowsAnAdUnlessLookedAway()
	{
		Ads();
		Animator animator = Make<Animator>("Sphere");
		animator.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		TriggerShowAds sphere = animator.gameObject.AddComponent<TriggerShowAds>();
		Set(sphere, "sphereAnimator", animator);
		Set(sphere, "activationTime", 1f);
		Transform eyes = Make<Eyes>("Eyes").transform;
		eyes.gameObject.AddComponent<BoxCollider>();

		// The sphere and the eyes are both boxes at the origin and overlap, so gazing starts.
		// Moving the eyes to y 9 puts them 9 apart, past the half-size sum of 1, which ends the
		// gaze before the 1 s activationTime. Looking back for 1.1 s, past that second, shows the
		// ad.
		Engine.Run(0.5f);
		Assert.Equal("ads_sphere_activation", animator.playing);
		eyes.position = new Vector3(0, 9, 0);
		Engine.Run(1);
		Assert.Equal("ads_sphere_idle", animator.playing);
		AssertAdShown(false);

		eyes.position = Vector3.zero;
		Engine.Run(1.1f);
		AssertAdShown(true);
	}

	[Fact]
	public void TrialChangeCachesAnAdThatPlaysAndRestoresEachCamera()
	{
		CallAds ads = Ads();
		SyranexAPI.Instance.SetTrialsData("default", 2);
		ads.ShowVideo();
		AssertAdShown(true);
		// While the ad is shown the far planes are expected at 1000, and after it ends at 2000,
		// not at the 500 that Ads() set.
		Assert.Equal(1000, left.farClipPlane);
		Assert.Equal(1000, right.farClipPlane);
		Assert.False(left.useOcclusionCulling || right.useOcclusionCulling || RenderSettings.fog || model.activeSelf);
		Assert.True(AudioListener.pause);

		Engine.Run(6);
		AssertAdShown(false);
		Assert.Equal(2000, left.farClipPlane);
		Assert.Equal(2000, right.farClipPlane);
		Assert.True(left.useOcclusionCulling && right.useOcclusionCulling && RenderSettings.fog && model.activeSelf);
		Assert.False(AudioListener.pause);
		ads.ShowVideo();
		AssertAdShown(true);
	}

	[Fact]
	public void PurchasedSkipsCachingAndShowVideoButNotForceShow()
	{
		CallAds ads = Ads();
		SyranexAPI.Instance.IsPurchased = true;
		SyranexAPI.Instance.SetTrialsData("default", 2);
		// Once purchased, trial data and ShowVideo are expected to leave the cameras alone, while
		// ForceShowVideo still shows the ad.
		ads.ForceShowVideo();
		AssertAdShown(false);
		Assert.Equal(2000, left.farClipPlane);

		ads.CallVast3D();
		ads.ShowVideo();
		AssertAdShown(false);
		ads.ForceShowVideo();
		AssertAdShown(true);
	}
}
