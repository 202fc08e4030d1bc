/*
 * Tests the gaze-driven ad sphere and the heat map. Sphere builds the scene these tests need: a UI
 * root, an event manager, a collider tagged SphereAd 5 units along z, and a sphere whose
 * serialized particle and material fields are filled through Set. Every particle field shares a
 * single ParticleSystem. LookToPressTime 1 and LookNextTime 2 set the timings that the assertions
 * check.
 */
using Assets.SyranexAPI.Scripts;
using Assets.SyranexAPI.Scripts.Freemium;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SphereTests : SceneTest
{
	SphereAdInteraction Sphere()
	{
		Make<FNUIBase>("FNUI");
		Make<CustomEventManager>("Events");
		Make<BoxCollider>("Ad", new Vector3(0, 0, 5)).gameObject.tag = "SphereAd";
		SphereAdInteraction s = Make<SphereAdInteraction>("Sphere");
		s.CTransform = new GameObject("Camera").transform;
		s.SpherePivot = new GameObject("Pivot").transform;
		s.HUD = new GameObject("HUD");
		s.Arrow = new GameObject("Arrow");
		s.Cabin = new GameObject("Cabin");
		s.ProgressbarImage = s.gameObject.AddComponent<Image>();
		ParticleSystem p = s.gameObject.AddComponent<ParticleSystem>();
		foreach (string f in new[] { "Fire1", "Fire2", "Glow1", "Glow2", "Fire1Flames", "Fire2Flames" })
			Set(s, f, p);
		foreach (string f in new[] { "LogoMatBase", "LogoMatAdd", "SphereLerpMat" })
			Set(s, f, new Material());
		s.LookToPressTime = 1;
		s.LookNextTime = 2;
		return s;
	}

	[Fact]
	public void LookingAtTheSphereClicksItAndLoadsTheAdScene()
	{
		SphereAdInteraction s = Sphere();
		// Half of the 1 s press time has passed, so the fill is about halfway and the HUD shows.
		Engine.Run(0.5f);
		Assert.InRange(s.ProgressbarImage.fillAmount, 0.4f, 0.6f);
		Assert.True(s.HUD.activeSelf);

		// By 1.1 s the click has been sent, with AdvSphere1 and Click as its first two fields.
		Engine.Run(0.6f);
		Assert.Equal(new[] { "AdvSphere1", "Click" }, SyranexAPIEvents.Instance.Sent[0].fields[..2]);
		Assert.True(TriggerLever.LockTrigger);
		Assert.False(s.Cabin.activeSelf);
		Assert.InRange(s.SphereLerpMat.GetFloat("_Lerp"), 0f, 0.1f);
		// At 2.9 s the transition material is past midway but no level has loaded; the load of
		// level 4 follows by 3.2 s.
		Engine.Run(1.8f);
		Assert.InRange(s.SphereLerpMat.GetFloat("_Lerp"), 0.5f, 0.7f);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Run(0.3f);
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void FreemiumPanelStopsTheGaze()
	{
		SphereAdInteraction s = Sphere();
		Engine.Run(0.5f);
		// Opening the freemium panel mid-gaze is expected to hide the HUD, leave the timer at or
		// below 0 and send nothing.
		FNUIBase.Instance.FreemiumRoot.gameObject.SetActive(true);
		Engine.Run(2);
		Assert.False(s.HUD.activeSelf);
		Assert.True(s.LookTimer <= 0);
		Assert.Empty(SyranexAPIEvents.Instance.Sent);
	}

	[Fact]
	public void LevelTwoSendsDownloadAndCountsGazeOnLookTargets()
	{
		Make<CustomEventManager>("Events");
		new GameObject("VRCamera");
		Transform container = new GameObject("HeatMapObjectContainer").transform;
		GameObject seen = Make<BoxCollider>("Seen", new Vector3(0, 0, 5)).gameObject, other = new GameObject("Other");
		seen.tag = "looktarget";
		// Both objects sit under the container, so both get heat-map entries; only Seen is tagged
		// looktarget and has a collider.
		seen.transform.parent = other.transform.parent = container;
		Engine.Step();

		// Loading level 2 sends a type 3 event with Download in field 1.
		Application.LoadLevel(2);
		Assert.Equal(3, SyranexAPIEvents.Instance.Sent[0].type);
		Assert.Equal("Download", SyranexAPIEvents.Instance.Sent[0].fields[1]);
		Engine.Run(1);
		var map = CustomEventManager.Instance.HeatMapDict;
		Assert.Equal(2, map.Count);
		// After 1 s of viewing, Seen has about 1 and Other stays at 0.
		Assert.InRange(map[seen], 0.9f, 1.1f);
		Assert.Equal(0, map[other]);

		Application.LoadLevel(3);
		// Loading level 3 empties the heat map.
		Assert.Empty(map);
	}
}
