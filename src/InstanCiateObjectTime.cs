/*
 * Spawns copies of myObject around a point at randomized intervals, parents them to container, and
 * destroys each after 19.9 seconds.
 */
using UnityEngine;

public class InstanCiateObjectTime : MonoBehaviour {

	public float timeEvents; 

	public GameObject myObject;

	public Vector3 position;

	public Transform container;

	private float elapsed;


	private GameObject thisObject;


	// Use this for initialization
	void Start () {

		// Starting at 100 makes the first spawn happen on the first step whenever timeEvents is
		// under 99.5.
		elapsed = 100f;


	}
	
	void FixedUpdate () {


		elapsed = elapsed + Time.deltaTime;




		if (elapsed > timeEvents + Random.Range(-0.5f,0.5f)) {

			Vector3 pos = 14f * Random.onUnitSphere;
			pos = new Vector3(pos.x,0,pos.z);
		
			thisObject = GameObject.Instantiate(
				myObject,
				position + pos,
				Quaternion.Euler(90,0,0)) as GameObject;



			Destroy(thisObject,19.9f);

		
			thisObject.transform.parent = container;
			elapsed = 0;
		}
	}
}
