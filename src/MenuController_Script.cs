/*
 * Runs the main menu and its settings and exit dialogs. A repeating timer brings fish into view
 * and swaps which car particle plays. The sound setting is kept as the string true or false and
 * applied to the global listener volume. Escape closes the settings dialog (saving it) or opens
 * the exit dialog, and in other scenes it returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;




public class MenuController_Script : MonoBehaviour {

    public  GameObject settingDialog, menuDialog,exitDialog;
    public  Toggle soundOnCB, soundOffCB;
    public  GameObject[] fishes;
    public  GameObject[] carParticle;
    private AudioSource audio;

    public void Start () {
        InvokeRepeating("createFish",2f,2f);
        audio = GetComponent<AudioSource>();
        // An unset pref means sound is on.
        string settings = PlayerPrefs.GetString("sound","true");
        if (settings.Equals("true"))
        {

            AudioListener.volume=1;
        }
        else
        {
            AudioListener.volume = 0;
        }
    }

    private void createFish(){
        fishes [Random.Range (0, 100) % fishes.Length].SetActive(true);

        // Turns every car particle off and then one random one on, so exactly one plays after each
        // tick.
        for (int i = 0; i < carParticle.Length; i++)
        {
            carParticle[i].SetActive(false);
        }
        carParticle [Random.Range(0,100)%carParticle.Length]. SetActive(true);

    }



    public void raceBtnScript()
    {
        // From scene index 0 it goes to level selection; from any other scene it goes to the
        // loading scene.
        if(Application.loadedLevel==0){
            Application.LoadLevel("LevelSelection");
            audio.Play();
        }
        else{
            Application.LoadLevel("loading");
            audio.Play();
        }
    }


    public void moreBtnScript()
    {
        // Opens an external store page in the browser.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
        audio.Play();
    }

    //google playe网页
    public void rateBtnScript()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.eltelor.flying.submarine.car.simulator");
        audio.Play();
    }

    public void settingBtnScript()
    {
        setSetting();

        settingDialog.SetActive(true);
        menuDialog.SetActive(false);
        audio.Play();
    }
    public void noBtnScript()
    {
        exitDialog.SetActive(false);
        menuDialog.SetActive(true);
        audio.Play();
    }
    public void yesBtnScript()
    {
        Application.Quit();
        audio.Play();
    }

    private void saveSetting()
    {
        // Settings are saved only when Escape closes the dialog, and only the on toggle is read.
        PlayerPrefs.SetString("sound", soundOnCB.isOn ? "true" : "false");
        PlayerPrefs.Save();
        AudioListener.volume = soundOnCB.isOn ? 1 : 0;
    }

    private void setSetting()
    {
        // Defaults to "true", as Start does.
        string settings = PlayerPrefs.GetString("sound","true");

        if (settings.Equals("true"))
        {
            // Only one toggle is set true here; the other is not cleared.
            soundOnCB.isOn=true;
        }
        else
        {
            soundOffCB.isOn =true;
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("Level 0");
            if(Application.loadedLevel==0){
                if (settingDialog.activeSelf == true)
                {
                    settingDialog.SetActive(false);
                    menuDialog.SetActive(true);
                    saveSetting();
                }
                else
                {
                    exitDialog.SetActive(true);
                    menuDialog.SetActive(false);
                }
            }else{
                Application.LoadLevel("MainMenu");
            }

        }
    }
}
