/*
 * Drives the level select screen. Button locks come from the per-level cleared prefs. A click
 * stores the chosen level and loads the Loading scene, and the reward path can unlock the next
 * level. Start also asks the native bridge whether to show the gift and reports the menu state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class LevelSelectionScript : MonoBehaviour {
    public GameObject controlPanel, levelPanel;
    public Sprite lockLevel, unlockLevel;
    public Button[] buttons;
    public GameObject gift;
    // Use this for initialization
    void Start () {

        initUI();
        // The gift is visible only when the native getReward call returns true.
        gift.SetActive(Constant.GetInstance.getReward());
        Debug.Log("选关");
        // Reports state 0 to the native side, the same value used on pause.
        Constant.GetInstance.changeState(0);
    }

    //背景图片的初始化
    public void initUI(){
        //关卡通关后才会有下一个关卡出现，只有第一个关卡默认通关
        if (PlayerPrefs.GetInt("level1Cleared") == 1)
        {
            // Button index i opens when level i is cleared, so buttons[1] is the second level.
            // buttons[0] is left as set in the scene, and index 9 is never touched here.
            buttons[1].image.sprite = unlockLevel; ;
            buttons[1].interactable = true;
        }
        else
        {
            buttons[1].image.sprite = lockLevel;
            buttons[1].interactable = false;
        }
        if (PlayerPrefs.GetInt("level2Cleared") == 1)
        {
            buttons[2].image.sprite = unlockLevel; ;
            buttons[2].interactable = true;
        }
        else
        {
            buttons[2].image.sprite = lockLevel;
            buttons[2].interactable = false;
        }
        if (PlayerPrefs.GetInt("level3Cleared") == 1)
        {
            buttons[3].image.sprite = unlockLevel; ;
            buttons[3].interactable = true;
        }
        else
        {
            buttons[3].image.sprite = lockLevel;
            buttons[3].interactable = false;
        }
        if (PlayerPrefs.GetInt("level4Cleared") == 1)
        {
            buttons[4].image.sprite = unlockLevel; ;
            buttons[4].interactable = true;
        }
        else
        {
            buttons[4].image.sprite = lockLevel;
            buttons[4].interactable = false;
        }
        if (PlayerPrefs.GetInt("level5Cleared") == 1)
        {
            buttons[5].image.sprite = unlockLevel; ;
            buttons[5].interactable = true;
        }
        else
        {
            buttons[5].image.sprite = lockLevel;
            buttons[5].interactable = false;
        }
        if (PlayerPrefs.GetInt("level6Cleared") == 1)
        {
            buttons[6].image.sprite = unlockLevel; ;
            buttons[6].interactable = true;
        }
        else
        {
            buttons[6].image.sprite = lockLevel;
            buttons[6].interactable = false;
        }
        if (PlayerPrefs.GetInt("level7Cleared") == 1)
        {
            buttons[7].image.sprite = unlockLevel; ;
            buttons[7].interactable = true;
        }
        else
        {
            buttons[7].image.sprite = lockLevel;
            buttons[7].interactable = false;
        }
        if (PlayerPrefs.GetInt("level8Cleared") == 1)
        {
            buttons[8].image.sprite = unlockLevel; ;
            buttons[8].interactable = true;
        }
        else
        {
            buttons[8].image.sprite = lockLevel;
            buttons[8].interactable = false;
        }
    }

    public void clickVideo(){
        Constant.GetInstance.openVideo(0);
    }

    public void getReward(){
        // Marks the first uncleared level among 1..8 as cleared and then stops. For example, with
        // levels 1 and 2 cleared it sets level3Cleared, which opens buttons[3]. If all eight are
        // cleared, nothing changes.
        for(int i=1;i<=8;i++){
            if(PlayerPrefs.GetInt("level"+i+"Cleared")!=1){
                PlayerPrefs.SetInt("level"+i+"Cleared" , 1);
                break;
            }
        }
        // Refreshes the buttons so the unlock shows immediately.
        initUI();
    }

    public void LevelButtonClicked()
    {
        string slectedLevel = EventSystem.current.currentSelectedGameObject.name;
        // Maps the clicked button's name, btn1 to btn9, to its level; other names do nothing.
        if(slectedLevel=="btn1")
        {
            SelectedLevel(1);
        }else if(slectedLevel == "btn2")
        {
            SelectedLevel(2);
        }
        else if (slectedLevel == "btn3")
        {
            SelectedLevel(3);
        }
        else if (slectedLevel == "btn4")
        {
            SelectedLevel(4);
        }
        else if (slectedLevel == "btn5")
        {
            SelectedLevel(5);
        }
        else if (slectedLevel == "btn6")
        {
            SelectedLevel(6);
        }
        else if (slectedLevel == "btn7")
        {
            SelectedLevel(7);
        }
        else if (slectedLevel == "btn8")
        {
            SelectedLevel(8);
        }
        else if (slectedLevel == "btn9")
        {
            SelectedLevel(9);
        }
    }

    private void SelectedLevel(int level)
    {
        
        // The stored level is what the controller screen reads to build the Level N scene name.
        Application.LoadLevel("Loading");
        PlayerPrefs.SetInt("level",level);
        PlayerPrefs.Save();
    }

	// Update is called once per frame
	void Update () {
	
		 // The Android back key maps to Escape, so it also returns to the main menu.
		 if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");
        }
	}
}
