using UnityEngine;

public class smoothRotation : MonoBehaviour {

	public Transform sameRotation;

	public float speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = sameRotation.position;
		checkRotation();
	}

	void checkRotation()
	{
		// Slerp factor is speed*deltaTime, e.g. speed 5 at 60 fps closes about 8% of the gap.
		transform.rotation = Quaternion.Slerp(transform.rotation , sameRotation.rotation, speed * Time.deltaTime);
	}
}
