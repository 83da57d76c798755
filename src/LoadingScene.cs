using UnityEngine;

public class LoadingScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Jumps straight to the saved level ("level", default 1) as soon as this scene starts.
        Application.LoadLevel("Level " + PlayerPrefs.GetInt("level", 1));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
