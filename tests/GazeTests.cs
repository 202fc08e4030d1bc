/*
 * Tests TriggerLever, which is driven by gaze. The Eyes object and the lever both sit at the
 * origin as unit boxes, so they overlap until a test moves the eyes away. Lever() builds that
 * scene with one-second timings, a 30 degree up angle and an inactive StartTrigger. The SyranexAPI
 * "default" trial count shows whether a ride was started.
 */
using Assets.SyranexAPI.Scripts;
using UnityEngine;
using Xunit;

public class GazeTests : SceneTest
{
	GameObject eyes, start;
	Transform handle;
	CapsuleCollider eyesCollider;

	void Lever()
	{
		eyes = new GameObject("Eyes");
		eyesCollider = eyes.AddComponent<CapsuleCollider>();
		eyesCollider.isTrigger = true;
		eyes.AddComponent<Eyes>();
		start = new GameObject("StartTrigger");
		start.SetActive(false);
		TriggerLever lever = Make<TriggerLever>("Lever");
		lever.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		handle = new GameObject("Handle").transform;
		lever.lever = handle;
		lever.soundOn = lever.soundWork = lever.gameObject.AddComponent<AudioSource>();
		lever.time = lever.endTime = lever.backTime = 1;
		lever.upAngle = 30;
		lever.endAngle = 60;
		lever.EyesCollider = eyesCollider;
		lever.startTrigger = start;
	}

	[Fact]
	public void LookingAtTheLeverStartsTheRideUntilReArmed()
	{
		Lever();
		// The cabin starts at z 5, 4 away from the ReArm box at z 9, past their half-size sum of
		// 1. Moving the cabin onto z 9 later makes them overlap, which re-arms the lever.
		Make<BoxCollider>("ReArm", new Vector3(0, 0, 9)).gameObject.AddComponent<EyesColliderActivator>().EyesCollider = eyesCollider;
		BoxCollider cabin = Make<BoxCollider>("Cabin", new Vector3(0, 0, 5));
		cabin.isTrigger = true;

		Engine.Run(1.1f);
		Assert.True(start.activeSelf);
		Assert.False(eyesCollider.enabled);
		Assert.True(TriggerLever.IsStarted);
		// A completed start is expected to leave the trial count at 2; a rewind in the other test
		// leaves it at 3.
		Assert.Equal(2, SyranexAPI.Instance.Trials["default"]);

		cabin.transform.position = new Vector3(0, 0, 9);
		Engine.Step();
		Assert.False(TriggerLever.IsStarted);
		Assert.True(eyesCollider.enabled);
	}

	[Fact]
	public void LookingAwayRewindsAndLockFreezes()
	{
		Lever();
		Engine.Run(0.5f);
		float angle = handle.localRotation.eulerAngles.x;
		// Halfway through the 1 s time toward upAngle 30, the handle is expected between 10 and 20
		// degrees.
		Assert.InRange(angle, 10, 20);

		TriggerLever.LockTrigger = true;
		Engine.Run(1);
		Assert.Equal(angle, handle.localRotation.eulerAngles.x);

		TriggerLever.LockTrigger = false;
		eyes.transform.position = new Vector3(0, 9, 0);
		Engine.Run(1);
		Assert.Equal(0, handle.localRotation.eulerAngles.x);
		Assert.False(start.activeSelf);
		Assert.Equal(3, SyranexAPI.Instance.Trials["default"]);
	}
}
