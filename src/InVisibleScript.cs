/*
 * Destroys the object once no camera renders it any longer.
 */
using UnityEngine;

public class InVisibleScript : MonoBehaviour {

	
	void OnBecameInvisible () {
		
		Object.Destroy(gameObject);
	}
	
}
