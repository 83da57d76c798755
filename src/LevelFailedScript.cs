/*
 * Touching any object whose name contains Rock plays a sound and flags failure.
 */
using UnityEngine;

public class LevelFailedScript : MonoBehaviour {
	
	 void OnTriggerEnter(Collider other)
	 {
	 	if(other.gameObject.name.Contains("Rock")){
	 		gameObject.GetComponent<AudioSource>().Play();
	 		GlobalVariables.levelFailed=true;
	 	}
	 }
}
