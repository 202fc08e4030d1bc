/*
 * After each frame's updates, copies the parent's x, z and yaw at a fixed Height, keeping this
 * object level.
 */
using UnityEngine;

public class PlaneFollower : MonoBehaviour {
	public Transform Parent;
	public float Height;
	private Vector3 _pos;
	private Vector3 _rot;

	void Awake() {
		if (Parent == null) {
			Parent = transform.parent;
		}

		// Disabling here stops LateUpdate from reading a null Parent.
		if (Parent == null) {
			Debug.LogError("You must specify the parent object or put the snapped object into hierarchy!");
			enabled = false;
		}
	}

	void LateUpdate () {
		_pos = Parent.position;
		_pos.y = Height;
		transform.position = _pos;

		_rot = Parent.rotation.eulerAngles;
		transform.rotation = Quaternion.Euler(0f, _rot.y, 0f);
	}
}
