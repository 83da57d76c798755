/*
 * Snaps the object to initPos and moves it forward at 2 units per second. Three seconds after it
 * leaves any trigger, it snaps back and deactivates.
 */
using UnityEngine;

public class RotateObj : MonoBehaviour {
	public Transform initPos;
	public Vector3 v;
	public float degreesPerSecond = -65.0f;
	private float moveSpeed = 2f;
	private  void Start(){
		v=initPos.localPosition;
		gameObject.transform.localPosition=initPos.localPosition;
		gameObject.transform.localRotation=initPos.localRotation;
	}

	void Update () {
		transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);//让他自动前进

	}

	void OnTriggerExit(Collider other)
	{
		Invoke("waitForCross", 3f);
	}

	/// <summary>
	/// The reset happens before deactivation, so re-enabling starts from initPos without Start
	/// running again.
	/// </summary>
	void waitForCross(){
		v=initPos.localPosition;
		gameObject.transform.localPosition=initPos.localPosition;
		gameObject.transform.localRotation=initPos.localRotation;
		gameObject.SetActive(false);
	}
}
