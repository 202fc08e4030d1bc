/*
 * Tests the ride triggers. A cabin with a collider, MegaPathFollow and Cabin is created at the
 * origin. It overlaps gates, which are trigger colliders at that same spot, so their trigger
 * components act on the next step. The checks cover speed easing, activation, animations and
 * sounds, plus the error logs written when a needed component is absent.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RideTests : SceneTest
{
	/// <summary>
	/// The cabin sits at the origin; its collider is what overlaps the gates there.
	/// </summary>
	Cabin NewCabin()
	{
		GameObject go = new GameObject("Cabin");
		go.AddComponent<BoxCollider>();
		go.AddComponent<MegaPathFollow>();
		return go.AddComponent<Cabin>();
	}

	[Fact]
	public void SpeederEasesTheCabinToItsTargetSpeed()
	{
		Cabin cabin = NewCabin();
		Speeder speeder = Make<Speeder>("Speeder");
		speeder.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		speeder.TargetSpeed = 6;
		speeder.TransitionTime = 2;

		Engine.Run(1);
		// After half of the 2 s transition, the speed is strictly between start and target; by 2.1
		// s it equals 6 exactly.
		Assert.InRange(cabin.speed, 0.1f, 5.9f);
		Engine.Run(1.1f);
		Assert.Equal(6, cabin.speed);
		// A z beyond 1 shows that the cabin moved along while speeding up.
		Assert.True(cabin.transform.position.z > 1);
	}

	GameObject Gate()
	{
		GameObject go = new GameObject("Gate");
		// The gate's trigger collider at the origin overlaps every cabin made by NewCabin.
		go.AddComponent<BoxCollider>().isTrigger = true;
		return go;
	}

	static AudioSource Sound(string name)
	{
		AudioSource a = Make<AudioSource>(name);
		// 441000 samples at 44100 Hz in mono give a 10 s clip, long enough to keep playing
		// throughout a test.
		a.clip = AudioClip.Create(name, 441000, 1, 44100, false);
		a.Play();
		return a;
	}

	[Fact]
	public void EveryTriggerOnTheColliderActsOncePerEntry()
	{
		GameObject gate = Gate(), lamp = new GameObject("Lamp");
		lamp.SetActive(false);
		gate.AddComponent<Activator>().TargetObject = lamp;
		AnimTrigger anim = gate.AddComponent<AnimTrigger>();
		anim.TargetObject = Make<Animation>("Door").gameObject;
		anim.AnimationName = "Open";

		NewCabin();
		Engine.Run(0.1f);
		Assert.True(lamp.activeSelf);
		Assert.True(anim.TargetObject.GetComponent<Animation>().IsPlaying("Open"));
		// Exactly one "Open animation" log shows that the entry acted once.
		Assert.Single(Engine.Logs, l => l.StartsWith("Open animation"));
	}

	[Fact]
	public void ActivatorSwitchesEachChildButOnlyStopsParticles()
	{
		GameObject group = new GameObject("Group"), lamp = new GameObject("Lamp");
		lamp.transform.parent = group.transform;
		ParticleSystem fire = Make<ParticleSystem>("Fire");
		fire.transform.parent = group.transform;
		Activator activator = Gate().AddComponent<Activator>();
		activator.TargetObject = group;
		// With ShouldDeactivate, the plain child is turned off, while the particle child stays
		// active with its emission stopped; the group itself stays active.
		activator.ShouldDeactivate = true;

		NewCabin();
		Engine.Step();
		Assert.False(lamp.activeSelf);
		Assert.True(fire.gameObject.activeSelf);
		Assert.False(fire.enableEmission);
		Assert.True(group.activeSelf);
	}

	[Fact]
	public void AnimTriggerWithoutAnimationLogsAnError()
	{
		// The door has no Animation component, so the trigger is expected to log an error.
		Gate().AddComponent<AnimTrigger>().TargetObject = new GameObject("Door");
		NewCabin();
		Engine.Step();
		Assert.Contains(Engine.Logs, l => l.StartsWith("Error: No Animation"));
	}

	[Fact]
	public void SoundTriggerRestartsItsSoundAndStopsFlaggedOnes()
	{
		AudioSource ride = Sound("Ride"), wind = Sound("Wind"), engine = Sound("Engine");
		// The ride sound is stopped at 3 s so the test can see the trigger restart it from 0.
		ride.Stop();
		ride.time = 3;
		GameObject gate = Gate();
		gate.AddComponent<SoundCabineTrigger>().TargetObject = ride.gameObject;
		gate.AddComponent<SoundDisabler>().TargetObject = engine.gameObject;
		// Wind is flagged offifOtherSound, so it stops when the ride sound is triggered; engine is
		// stopped and its object deactivated through SoundDisabler.
		NewCabin().gameObject.AddComponent<CabineSoundController>().triggeredSounds = new List<CabineSoundController.SoundCabineWithTrigger>
		{
			new CabineSoundController.SoundCabineWithTrigger { audio = ride },
			new CabineSoundController.SoundCabineWithTrigger { audio = wind, offifOtherSound = true },
		};

		Engine.Step();
		Assert.True(ride.isPlaying);
		Assert.Equal(0, ride.time);
		Assert.False(wind.isPlaying);
		Assert.False(engine.isPlaying);
		Assert.False(engine.gameObject.activeSelf);
	}

	[Fact]
	public void SoundTriggerWithoutControllerLogsAnError()
	{
		Gate().AddComponent<SoundCabineTrigger>().TargetObject = Sound("Ride").gameObject;
		NewCabin();
		Engine.Step();
		// The cabin has no CabineSoundController, so the exact error message is expected.
		Assert.Contains("Error: No CabineSoundController component found on cabin", Engine.Logs);
	}
}
