// Stand-in for the path-follow plugin: moves its object along its forward direction (a straight track) at its speed.
using UnityEngine;

public class MegaPathFollow : MonoBehaviour
{
	public float speed;

	void Update()
	{
		transform.position += transform.forward * speed * Time.deltaTime;
	}
}
