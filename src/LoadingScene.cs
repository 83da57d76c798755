using UnityEngine;

public class LoadingScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Jumps straight to the first level as soon as this scene starts.
        Application.LoadLevel("Level 1");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
