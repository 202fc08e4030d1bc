/*
 * Moves an object each physics step along a circle in the horizontal plane, with the phase driven
 * by speed and fixed time. It sets the object's yaw from the same angle, optionally offsetting the
 * phase by a random value re-rolled every 2 seconds.
 */
using UnityEngine;

public class SpinFlying : MonoBehaviour {


	public float speed;

	public bool inverseDirection;
	public bool randomCircle;
	public bool fixedSpeed;

	Vector3 direction;

	private float elapsed;

	private float randomAngle;


	// Use this for initialization
	void Start () {

		// Int Random.Range excludes its max, so this yields -1 or 0. The later re-roll gives -10
		// to 9.
		randomAngle = Random.Range(-1,1);

		if (!fixedSpeed) 
		{
			speed = speed + Random.Range (-0.5f, 0.5f);
		}
			
		direction = - (transform.forward + transform.right);
		elapsed = 0;


	}

	void FixedUpdate () {
	
		elapsed = elapsed + Time.fixedDeltaTime;

		if (elapsed > 2) {

			randomAngle = Random.Range(-10,10);
			elapsed = 0;
		}

		if (!randomCircle) {
			transform.position = transform.position + 0.1f * new Vector3 (Mathf.Sin (speed * Time.fixedTime), 0, Mathf.Cos (speed * Time.fixedTime));
		} else {
			transform.position = transform.position + 0.1f * new Vector3 (Mathf.Sin (speed * Time.fixedTime + randomAngle), 0, Mathf.Cos (speed * Time.fixedTime + randomAngle));
		}

		if (inverseDirection) {
			transform.rotation = Quaternion.Euler(0,speed * Time.fixedTime * 180/Mathf.PI,0);
		}else{
			transform.rotation = Quaternion.Euler(0,180+speed * Time.fixedTime * 180/Mathf.PI,0);
		}

	}
}
