/*
 * Reverses the triangle index order so faces show from the other side. close loads
 * cardboard_level.
 */
using UnityEngine;
using System.Linq;

public class VideoAdd : MonoBehaviour {

	// Use this for initialization
	void Start () {


		Mesh mesh = GetComponent<MeshFilter>().mesh;
		mesh.triangles = mesh.triangles.Reverse().ToArray();
	}
	

	public void close()
	{

		Application.LoadLevel ("cardboard_level");

	}
}
