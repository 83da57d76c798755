/*
 * Saves the control scheme picked by the clicked button, then loads the scene for the stored
 * level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
public class ControllorSelectionScript : MonoBehaviour {
    public GameObject controlPanel, levelPanel;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ButtonClick(){
        string selectedController = EventSystem.current.currentSelectedGameObject.name;
        // Button names map to codes: simple 1, steering 2, acceleration 0. Any other name saves
        // nothing but still loads the level.
        if (selectedController == "btnSimple")
        {
            SaveController(1);
        }
        else if (selectedController == "btnSteering")
        {
            SaveController(2);
        }
        else if (selectedController == "btnAccelration")
        {
            SaveController(0);
        }
        int level = PlayerPrefs.GetInt("level", 1);
        // The level pref defaults to 1, which gives the scene name Level 1.
        Application.LoadLevel("Level "+level);
        levelPanel.SetActive(false);
        controlPanel.SetActive(true);
       
    }

    private void SaveController(int controller)
    {
        PlayerPrefs.SetInt("Controller", controller);
        PlayerPrefs.Save();
    }
}
