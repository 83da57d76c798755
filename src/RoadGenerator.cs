using UnityEngine;

/// <summary>
/// A road block. The first time the player enters it, it lays the next block, a copy of its own
/// object blockLength ahead along its forward, and counts it in roadBlockCount.
/// </summary>
public class RoadGenerator : MonoBehaviour {

	public static int roadBlockCount;
	public float blockLength = 100f;
	private bool nextBlockLaid = false;

	void OnTriggerEnter(Collider other){
		if (!nextBlockLaid && other.CompareTag ("Main Player")) {
			nextBlockLaid = true;
			Instantiate (gameObject, transform.position + transform.forward * blockLength, transform.rotation);
			roadBlockCount++;
		}
	}
}
