// The host's part: builds the ride scene as the editor would, then runs it on the engine stand-in for 30 seconds.
using System.Collections.Generic;
using UnityEngine;

// The cabin, its two sounds and the player's eyes above it.
GameObject cabinObject = new GameObject("Cabin");
cabinObject.AddComponent<BoxCollider>();
cabinObject.AddComponent<MegaPathFollow>().speed = 0;
AudioSource rideSound = Sound("RideSound", cabinObject.transform, 60);
AudioSource windSound = Sound("WindSound", cabinObject.transform, 10);
CabineSoundController sounds = cabinObject.AddComponent<CabineSoundController>();
sounds.triggeredSounds = new List<CabineSoundController.SoundCabineWithTrigger>
{
	new CabineSoundController.SoundCabineWithTrigger { name = "ride", audio = rideSound, offifOtherSound = true },
	new CabineSoundController.SoundCabineWithTrigger { name = "wind", audio = windSound },
};
Cabin cabin = cabinObject.AddComponent<Cabin>();

GameObject eyes = new GameObject("Eyes");
eyes.transform.position = new Vector3(0, 2, 0);
CapsuleCollider eyesCollider = eyes.AddComponent<CapsuleCollider>();
eyesCollider.isTrigger = true;
eyes.AddComponent<Eyes>();

// The lever's start trigger: off until the lever fires, and the cabin stands inside it.
GameObject startTrigger = new GameObject("StartTrigger");
startTrigger.AddComponent<BoxCollider>().isTrigger = true;
Speeder startSpeeder = startTrigger.AddComponent<Speeder>();
startSpeeder.TargetSpeed = 5;
startSpeeder.TransitionTime = 3;
startTrigger.SetActive(false);

// The lever, in front of the eyes.
GameObject leverObject = new GameObject("Lever");
leverObject.transform.position = new Vector3(0, 2, 0.8f);
BoxCollider leverCollider = leverObject.AddComponent<BoxCollider>();
leverCollider.isTrigger = true;
Transform handle = new GameObject("Handle").transform;
handle.parent = leverObject.transform;
TriggerLever lever = leverObject.AddComponent<TriggerLever>();
lever.time = 2;
lever.endTime = 1;
lever.backTime = 1;
lever.upAngle = 30;
lever.endAngle = 60;
lever.lever = handle;
lever.soundOn = Sound("LeverOn", leverObject.transform, 3);
lever.soundWork = Sound("LeverWork", leverObject.transform, 3);
lever.levertrigger = leverCollider;
lever.EyesCollider = eyesCollider;
lever.startTrigger = startTrigger;

// Further down the track: a speeder with a cabin sound, switching the lights on.
GameObject lights = new GameObject("Lights");
lights.SetActive(false);
GameObject speederObject = new GameObject("Speeder");
speederObject.transform.position = new Vector3(0, 0, 40);
speederObject.AddComponent<BoxCollider>().isTrigger = true;
Speeder speeder = speederObject.AddComponent<Speeder>();
speeder.TargetSpeed = 12;
speeder.TransitionTime = 2;
speederObject.AddComponent<SoundCabineTrigger>().TargetObject = windSound.gameObject;
speederObject.AddComponent<Activator>().TargetObject = lights;

for (int second = 1; second <= 30; second++)
{
	Engine.Run(1);
	Debug.Log(string.Format("t={0,4:F1} s  lever {1,5:F1}  speed {2,5:F2}  cabin {3}  wind playing {4}  lights {5}",
		Time.time, handle.localRotation.eulerAngles.x, cabin.speed, cabinObject.transform.position, windSound.isPlaying, lights.activeSelf));
}

static AudioSource Sound(string name, Transform parent, int seconds)
{
	GameObject sound = new GameObject(name);
	sound.transform.parent = parent;
	AudioSource source = sound.AddComponent<AudioSource>();
	source.clip = AudioClip.Create(name, seconds * 44100, 1, 44100, false);
	return source;
}
