/*
 * Tests the menu behaviours: the head-following panel, gaze-to-click circles, the shader circle
 * driven by a scrollbar, and the quit icon. Most tests check the actions recorded by
 * SyranexAPIEvents. Actions reads field 1 of each sent event in sending order, and SceneTest gives
 * every test a fresh event list.
 */
using System.Linq;
using Assets.SyranexAPI.Scripts;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	static string[] Actions()
	{
		return SyranexAPIEvents.Instance.Sent.Select(e => e.fields[1]).ToArray();
	}

	[Fact]
	public void TiltingTheHeadDownOpensTheMenu()
	{
		Transform head = new GameObject("Head").transform;
		head.rotation = Quaternion.Euler(0, 90, 0);
		MoveWithHeadpanel panel = Make<MoveWithHeadpanel>("Panel");
		panel.head = panel.player = head;
		panel.radius = 2;
		panel.initialPos = new Vector3(0, 1, 0);
		panel.angleShow = 20;
		panel.animatorCavnas = panel.gameObject.AddComponent<Animator>();
		// Both input modules share one object, and the VR one starts disabled, so the test can see
		// the menu switch input over to VR.
		StandaloneInputModule std = Make<StandaloneInputModule>("EventSystem");
		VRInputModule vr = std.gameObject.AddComponent<VRInputModule>();
		vr.enabled = false;
		Make<CustomEventManager>("Events");
		// Changes only the pitch, keeping yaw at 90, then runs 0.1 s so the panel reacts.
		void Tilt(float x) { head.rotation = Quaternion.Euler(x, 90, 0); Engine.Run(0.1f); }

		Tilt(0);
		Assert.Equal(0, Vector3.Distance(new Vector3(0, 1, -2), panel.transform.position), 3);
		Tilt(30);
		Assert.True(panel.animatorCavnas.GetBool("Fade"));
		Assert.True(vr.enabled && !std.enabled);
		// With IconCaptured set, the next close is expected to add NoClick after Close; the later
		// close adds only Close, as the final list shows.
		CustomEventManager.Instance.IconCaptured = true;
		Tilt(0);
		Assert.False(panel.animatorCavnas.GetBool("Fade"));
		Tilt(30);
		Tilt(0);
		Assert.Equal(new[] { "Open", "Close", "NoClick", "Open", "Close" }, Actions());
	}

	[Fact]
	public void LookingAtAButtonClicksItOnce()
	{
		Make<CustomEventManager>("Events");
		BindCircleForImage circle = Make<BindCircleForImage>("Circle");
		Image fill = circle.gameObject.AddComponent<Image>(), other = circle.gameObject.AddComponent<Image>();
		// Set writes the private serialized image fields through reflection.
		Set(circle, "CircleImage", fill);
		Set(circle, "CircleImage2", other);
		circle.Image1 = circle.Image2 = other;
		circle.pointerCanvas = circle.gameObject.AddComponent<Canvas>();
		// With FinalTime and endValue at 1, the fill is about half done at 0.5 s and the click
		// lands before 2 s.
		circle.FinalTime = circle.endValue = 1;
		Button button = Make<Button>("Button");
		int clicks = 0;
		button.onClick.AddListener(() => clicks++);
		Engine.Step();

		circle.prepareToClick(button);
		Engine.Run(0.5f);
		Assert.InRange(fill.fillAmount, 0.4f, 0.6f);
		Assert.Equal(0, clicks);
		Engine.Run(1.5f);
		Assert.Equal(1, clicks);

		// Looking at the same button again, even twice in a row, is expected to give no further
		// click.
		circle.prepareToClick(button);
		Engine.Step();
		circle.prepareToClick(button);
		Engine.Run(2);
		Assert.Equal(1, clicks);

		Slider slider = Make<Slider>("Slider");
		slider.value = 1;
		circle.setFocusTime(slider);
		// A slider value of 1 is expected to set speed to 1.6, and the next click then arrives
		// within 0.8 s instead of the 1 s used above.
		Assert.Equal(1.6f, circle.speed, 3);
		circle.prepareToClick(button);
		Engine.Run(0.8f);
		Assert.Equal(2, clicks);
	}

	[Fact]
	public void ScrollbarSetsTheShaderCircle()
	{
		BindCircleForShader circle = Make<BindCircleForShader>("Circle");
		circle.gameObject.AddComponent<Scrollbar>().value = 0.5f;
		Material material = new Material();
		Set(circle, "CircleMaterial", material);
		Set(circle, "start", Color.red);
		Set(circle, "end", Color.green);
		// One step lets the scrollbar value of 0.5 reach the material.
		Engine.Step();
		Assert.Equal(0, material.GetFloat("_Angle"), 3);
		// The expected colour is halfway between red and green. Comparing the formatted strings
		// avoids failures from tiny float differences.
		Assert.Equal(new Color(0.5f, 0.5f, 0).ToString(), material.GetColor("_Color").ToString());
	}

	[Fact]
	public void QuitIconReportsAndLoadsTheRideOnce()
	{
		CustomEventManager events = Make<CustomEventManager>("Events");
		PointerEventsMenu menu = Make<PointerEventsMenu>("Menu");
		// The progress bar starts hidden so the test can see clickQuitApp show it.
		menu.ProgressBar = new GameObject("Bar");
		menu.ProgressBar.SetActive(false);
		menu.PBarFront = menu.ProgressBar.AddComponent<RectTransform>();
		Engine.Step();
		events.HeatMapDict.Add(new GameObject("Sky"), 1);
		events.HeatMapDict.Add(new GameObject("Sea"), 2);

		// It is called twice, yet the expected list holds a single Click and MenuExit.
		menu.clickQuitApp();
		menu.clickQuitApp();
		Assert.True(menu.ProgressBar.activeSelf);
		Engine.Run(0.1f);
		Assert.Equal(new[] { "Click", "MenuExit", "Sky", "Sea" }, Actions());
		// The click events are type 2, and each heat-map entry is sent as type 4 in insertion
		// order.
		Assert.Equal(new[] { 2, 2, 4, 4 }, SyranexAPIEvents.Instance.Sent.Select(e => e.type));
		Assert.Equal(3, Application.loadedLevel);
		Assert.Single(Engine.Logs, "Loading complete");

		// Quitting is expected to append HardExit after everything already sent.
		Application.Quit();
		Assert.Equal("HardExit", Actions().Last());
		menu.OpenLink("https://example.com");
		Assert.Equal("https://example.com", Engine.OpenedURL);
	}
}
