/*
 * Cycles a screen through a set of materials, each paired with a spawned scene object. previous
 * and next fade the menu out and destroy every object tagged videoAd. After 1.5 seconds they step
 * AddIndex with wraparound and call getAdd, which swaps the material and replaces the spawned
 * object.
 */
using UnityEngine;

public class Add : MonoBehaviour {

	public Material[] matS;

	public int AddIndex;

	public int numberOfAdds;

	public Renderer rendScreen;

	public GameObject player;

	public GameObject lavaObject;
	public GameObject waterObject;
	public GameObject starsdObject;


	public Animator gameOverAdMenu;

	public GameObject instantObject;


	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
	
	}

	public void previous()
	{
		gameOverAdMenu.SetTrigger ("FadeOut");
		Invoke ("goToPrevAdd",1.5f);
		GameObject[] piece = GameObject.FindGameObjectsWithTag("videoAd");
		foreach(GameObject obj in piece)
		{
			Destroy(obj);
		}
		GameObject[] piece2 = GameObject.FindGameObjectsWithTag("videoAd");
		foreach(GameObject obj in piece2)
		{
			Destroy(obj);
		}
	}

	public void next(){

		gameOverAdMenu.SetTrigger ("FadeOut");
		Invoke ("goToNextAdd",1.5f);
		GameObject[] piece = GameObject.FindGameObjectsWithTag("videoAd");
		foreach(GameObject obj in piece)
		{
			Destroy(obj);
		}
		GameObject[] piece2 = GameObject.FindGameObjectsWithTag("videoAd");
		foreach(GameObject obj in piece2)
		{
			Destroy(obj);
		}
	}

	public void getAdd()
	{


		// AddIndex must index into matS. goToNextAdd and goToPrevAdd keep it between 0 and
		// numberOfAdds - 1, so numberOfAdds must not exceed matS.Length.
		rendScreen.material = matS [AddIndex];

		// The previous spawn is removed first, so at most one spawned object from getAdd exists.
		// An index above 2 leaves none.
		Destroy (instantObject);

		if (AddIndex == 0) {

			instantObject =  Instantiate(lavaObject,new Vector3(0,-512,0), Quaternion.identity) as GameObject;
		}


		if (AddIndex == 1) {

			instantObject =  Instantiate(starsdObject,new Vector3(0,-500,0), Quaternion.identity) as GameObject;
		}
		if (AddIndex == 2) {

			instantObject =  Instantiate(waterObject,new Vector3(0,-508,0), Quaternion.identity) as GameObject;
		}


	}

	public void goToNextAdd()
	{

		// Wraps forward: with numberOfAdds 3, index 2 goes back to 0.
		if (AddIndex < numberOfAdds - 1) {
			AddIndex++;
		} else {
			AddIndex = 0;
		}

		getAdd ();
	}

	public void goToPrevAdd()
	{

		if (AddIndex > 0) {
			AddIndex--;
		} else {
			AddIndex = numberOfAdds - 1;
		}

		getAdd ();

	}

	public void fadeinMenu()
	{
		gameOverAdMenu.SetTrigger ("FadeIn");
	}

	public void goToVideoAd()
	{
		gameOverAdMenu.SetTrigger ("FadeOut");
	}
}
