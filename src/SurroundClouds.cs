using UnityEngine;

public class SurroundClouds : MonoBehaviour {

	private GameObject theObj;

	// Use this for initialization
	void  Start () {
		theObj = GameObject.Find ("FPS");
	}
	
	// Update is called once per frame
	void Update () {
		// Follows the object named "FPS" across the ground plane while keeping its own height.
		transform.position = new Vector3(theObj.transform.position.x, transform.position.y, theObj.transform.position.z);
	}
}
