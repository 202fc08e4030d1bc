/*
 * A lever driven by gaze, run as a state machine each frame. While looked at, timer counts down
 * from time and the lever turns from startAngle toward upAngle; looking away reverses this. When
 * the countdown ends, Action runs and the sounds switch. In working, the lever turns toward
 * endAngle over endTime, waits three seconds, then swings back to startAngle over backTime and all
 * timers reset. The static flags are shared by every lever and EyesColliderActivator, and
 * LockTrigger freezes all levers.
 */
using UnityEngine;
using System.Collections;

public class TriggerLever : TriggerEyes 
{
	private enum state
	{
		on,
		off,
		working,
		notActve,
		leverBack,
		leverWait
	}

	private state myState;

	public float time;
	private float timer;
	public float endTime;
	private float endTimer;
	public float backTime;
	private float backTimer;


	public Transform lever;

	private Vector3 eulerStartRotation;
	private Vector3 eulerbaseRotation;

	public float startAngle;
	public float upAngle;
	public float endAngle;

	public AudioSource soundOn;
	public AudioSource soundWork;

	public BoxCollider levertrigger;


	public CapsuleCollider EyesCollider;



	public static  bool IsStarted;
	public static bool LockTrigger;

	public GameObject startTrigger;

	void Start () 
	{
		myState = state.notActve;

		timer = time;
		endTimer = endTime;
		backTimer = backTime;

		eulerStartRotation = lever.localRotation.eulerAngles;
		// The x angle is zeroed because each setter adds its computed x angle to this base.
		eulerbaseRotation = new Vector3(0,
		                                eulerStartRotation.y,
		                                eulerStartRotation.z);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (LockTrigger)
			return;
		if (myState == state.on) 
			TimerDown ();
		if (myState == state.off) 
			TimerUp ();
		if (myState == state.working) 
			TimerWorking ();
		if (myState == state.leverBack) 
			TimerLeverBack ();
		
	}


	public override void StartAction()
	{
		// Gaze changes are ignored once the countdown has finished, so the working, wait and
		// return sequence always runs to the end.
		if (myState != state.working && myState != state.leverBack && myState != state.leverWait) 
		{
			soundOn.time = 0;
			soundOn.Play();
			myState = state.on;
		}
	}

	private void TimerDown()
	{
		// Clamping at zero puts the lever exactly at upAngle when the timer ends.
		timer = Mathf.Max (0, timer - Time.deltaTime);
		setLeverOnOff ();
		if (timer <= 0)
		{
			Action();
			soundOn.Pause();
			soundWork.time = 0;
			soundWork.Play();
			myState=state.working;
		}
	}


	public override void StopAction()
	{
		if (myState != state.working && myState != state.leverBack && myState != state.leverWait) 
		{
			myState = state.off;
			soundOn.Pause();
		}
	}

	private void TimerUp()
	{
		// Counting back up lets the lever return from wherever it was rather than jumping to the
		// start.
		timer = Mathf.Min (time, timer + Time.deltaTime);
		setLeverOnOff ();
		if (timer >= time)
		{
			
			myState = state.notActve;
		}
	}

	private void TimerWorking()
	{
		endTimer =  Mathf.Max (0, endTimer - Time.deltaTime);
		setLeverWorking ();
		if (endTimer <= 0)
		{
			// Update handles no leverWait state, so the lever holds still for the coroutine's
			// three seconds.
			myState = state.leverWait;
			StartCoroutine (waitToBackState ());
		}
	}

	private IEnumerator waitToBackState()
	{
		yield return new WaitForSeconds(3);
		myState = state.leverBack;
	}

	private void TimerLeverBack()
	{
		backTimer =  Mathf.Max (0, backTimer - Time.deltaTime);
		setLeverBack ();
		if (backTimer <= 0)
		{
			timer = time;
			endTimer = endTime;
			backTimer = backTime;
		    myState = state.notActve;
		}
	}

	private void setLeverOnOff()
	{
		// The angle runs linearly from startAngle when timer equals time to upAngle at zero. For
		// example, startAngle 0, upAngle 30, time 2 and timer 0.5 give 0 + 30 × 0.75 = 22.5
		// degrees.
		lever.localRotation = Quaternion.Euler (eulerbaseRotation + new Vector3((startAngle + ((upAngle - startAngle) * (1 - (timer / time)))),
		                                  0,
		                                  0));
	}
	
	private void setLeverWorking()
	{
		lever.localRotation = Quaternion.Euler (eulerbaseRotation + new Vector3((upAngle + ((endAngle - upAngle) * (1 - (endTimer / endTime)))),
		                                  0,
		                                  0));

	}

	private void setLeverBack()
	{
		// backTimer falls from backTime to zero, so the angle moves from endAngle back to
		// startAngle.
		lever.localRotation = Quaternion.Euler (eulerbaseRotation + new Vector3(startAngle + ((endAngle - startAngle) * (backTimer/backTime)),
		                                  0,
		                                  0));
		
	}

	private void Action()
	{
	
		if (startTrigger != null)
		{
			// Only a lever that finishes while the eyes collider is enabled starts things.
			// Disabling the collider blocks the rest until EyesColliderActivator enables it again.
			if(!EyesCollider.enabled) return;
			startTrigger.SetActive(true);
			EyesCollider.enabled=false;
		
			IsStarted=true;
			print("Start");
			
			
			// Decrements the default trials count and stores the new value through SetTrialsData.
			Assets.SyranexAPI.Scripts.SyranexAPI.Instance.SetTrialsData("default",(--Assets.SyranexAPI.Scripts.SyranexAPI.Instance.Trials["default"]));
		}
	}
}
