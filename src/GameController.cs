/*
 * Runs the in-game scene. On-screen buttons set shared movement flags in GlobalVariables, and
 * Update turns those flags into car motion each frame. Timers started in Start keep spawning fish,
 * rocks and sea decoration ahead of or behind the car, depending on its direction. Update also
 * watches the shared failure flag raised by LevelFailedScript to show the failed dialog and freeze
 * time. Pause, resume, replay and home handlers manage time scale, sound and the native bridge
 * state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;



public class GameController : MonoBehaviour {

  public  GameObject car,player,farwardParticle,upParticle,downParticle,rigthParticle,leftParticle;
  public  GameObject terrainObj,stoneObj,fpsObj,ground,pauseDialog,failedDialog,compDialog,gameGUI;
  public  AudioClip buttonClick,boostLoop;
  private AudioSource audio;
  public  GameObject[] fishes;
  public  GameObject[] seaPrefeb;
  public  GameObject[] stonePoints;
  public  Image soundImage;
  public  Sprite soundOn, soundOff;
  private GameObject mStone;


  private float moveSpeed = 10f;
  private float turnSpeed = 10f;
  private bool isBottom;
  /// <summary>
  /// Yaw in degrees, accumulated by the left and right buttons.
  /// </summary>
  private float rotate = 1f;
  /// <summary>
  /// Pitch in degrees: negative tilts up while climbing and positive tilts down while diving. It
  /// eases back toward zero when the key is released.
  /// </summary>
  private float upRotate = 1f;
  private bool runOnce;
  public Transform[] tires;
  private int rotationSpeed;
  public Text txtSpeed;

    public void Start()
    {

        audio = GetComponent<AudioSource>();

        waitForSeaHardle();
        // Sound is on only when the int pref equals 1, so an unset pref counts as off.
        if(PlayerPrefs.GetInt("sound").Equals(1))
        {
            soundImage.sprite=soundOn;
            AudioListener.volume=1;
        }
        else
        {
            soundImage.sprite=soundOff;
            AudioListener.volume=0;
        }
        Debug.Log("开始游戏");
        Constant.GetInstance.changeState(2);

    }

    private void createFish()
    {
        // Random.Range with ints excludes the top value, so 0..999 modulo the count picks an
        // index; for example 7 fish and a roll of 500 give index 3. Repeated picks or fish that
        // are already active mean fewer than five may actually appear.
        fishes [Random.Range (0, 1000) % fishes.Length].SetActive (true);
        fishes [Random.Range (0, 1000) % fishes.Length].SetActive (true);
        fishes [Random.Range (0, 1000) % fishes.Length].SetActive (true);
        fishes [Random.Range (0, 1000) % fishes.Length].SetActive (true);
        fishes [Random.Range (0, 1000) % fishes.Length].SetActive (true);
    }

    void waitForSeaHardle(){
        // The first rock comes after 8 s and then every 12 s. Fish start after 2 s and then come
        // every second. Decoration starts after 5 s and then comes every 5 s.
        InvokeRepeating ("drawStone", 8f, 12f);
        InvokeRepeating("createFish", 2f, 1f);
        InvokeRepeating("createSeaView", 5f, 5f);
    }

    void createSeaView()
    {
        GameObject seaView = seaPrefeb[Random.Range(0, 1000) % seaPrefeb.Length];

        // Spawns only while moving: at the front point going forward and at the rear point going
        // back, at fpsObj's height. Forward wins if both are held, and with neither held nothing
        // spawns.
        if (GlobalVariables.farwad)
        {
            Vector3 pos = new Vector3(stonePoints[0].transform.position.x, fpsObj.transform.position.y, stonePoints[0].transform.position.z);
            Instantiate(seaView, pos, Quaternion.identity);
        }
        else if (GlobalVariables.back)
        {
            Vector3 pos = new Vector3(stonePoints[1].transform.position.x, fpsObj.transform.position.y, stonePoints[1].transform.position.z);
            Instantiate(seaView, pos, Quaternion.identity);
        }
    }
    void drawStone(){

        if (GlobalVariables.farwad) {
            Vector3 pos=new Vector3 (stonePoints[0].transform.position.x, fpsObj.transform.position.y, stonePoints[0].transform.position.z);

            Instantiate(stoneObj,pos,Quaternion.identity);
        }
        else if(GlobalVariables.back){
            Vector3 pos=new Vector3 (stonePoints[1].transform.position.x, fpsObj.transform.position.y, stonePoints[1].transform.position.z);

            Instantiate(stoneObj,pos,Quaternion.identity);
        }
    }

	void Update () {

        //加速度以及移动
        if (GlobalVariables.farwad)
        {
            car.transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);//让他自动前进
            ////让轮胎转起来

            for (int i = 0; i < tires.Length; i++)
            {
                // The wheels turn a fixed 100 degrees per frame, so their spin speed follows the
                // frame rate.
                tires[i].Rotate(new Vector3(0,0,100));
            }

        }
        if (GlobalVariables.back)
        {
            car.transform.Translate(Vector3.back * moveSpeed * Time.deltaTime);
        }
        //左右
        if (GlobalVariables.right)
        {
        	// Turns at 20 degrees per second. The rotation is rebuilt with zero pitch and upRotate
        	// is cleared, so steering cancels any climb or dive tilt.
        	rotate+=Time.deltaTime*20;
			car.transform.localRotation=Quaternion.Euler(new Vector3(0,rotate,0));
        	upRotate=0;
        }
        if (GlobalVariables.left)
        {
			rotate-=Time.deltaTime*20;
            car.transform.localRotation=Quaternion.Euler(new Vector3(0,rotate,0));
            upRotate=0;
        }
        //上下
        if (GlobalVariables.up)
        {
            // Tilts up at 30 degrees per second until it reaches -30, and climbs until local
            // height 47, where it is clamped.
            if(upRotate>-30){
            	upRotate-=Time.deltaTime*30;
       			car.transform.localRotation=Quaternion.Euler(new Vector3(upRotate,rotate,0));
            }
            if (car.transform.localPosition.y < 47f)
            {
                car.transform.Translate(Vector3.up * moveSpeed * Time.deltaTime);
            }
            else
            {
                car.transform.localPosition = new Vector3(car.transform.localPosition.x, 47f, car.transform.localPosition.z);
            }
        }
        if (GlobalVariables.down)
        {
            Debug.Log(car.transform.localPosition.y);
            // Dives at half speed down to local height -0.4, tilting toward +30 at 40 degrees per
            // second. Below that height it is clamped.
            if (car.transform.localPosition.y > -0.4f)
            {
                if(upRotate<30){
                	upRotate+=Time.deltaTime*40;
       				car.transform.localRotation=Quaternion.Euler(new Vector3(upRotate,rotate,0));
                }

                car.transform.Translate(Vector3.down * (moveSpeed / 2) * Time.deltaTime);
            }
            else
            {
                car.transform.localPosition = new Vector3(car.transform.localPosition.x, -0.4f, car.transform.localPosition.z);
            }
        }

        // Eases pitch back toward zero at 40 degrees per second once the matching key is released.
        // Each step can overshoot zero, after which the other branch steps it back.
        if(upRotate!=0){
        	if(upRotate>=0&&!GlobalVariables.down){
        		upRotate-=Time.deltaTime*40;
        		car.transform.localRotation=Quaternion.Euler(new Vector3(upRotate,rotate,0));
        	}
        	if(upRotate<=0&&!GlobalVariables.up){
        		upRotate+=Time.deltaTime*40;
        		car.transform.localRotation=Quaternion.Euler(new Vector3(upRotate,rotate,0));
        	}
        }
        if(car.transform.position.y >= -0.7){isBottom=false;}
        else{isBottom = true;}



        if (GlobalVariables.levelFailed)
        {
        	// The flag is cleared at once, so the dialog logic runs only for this trigger.
        	GlobalVariables.levelFailed=false;
            if (!failedDialog.activeSelf)
            {
                failedDialog.SetActive(true);
                gameGUI.SetActive(false);
                GlobalVariables.reset();
                // Invoke counts scaled time, so it must be scheduled before time stops. The
                // half-second delay lets the scene run briefly before freezing.
                Invoke("freezeGame", 0.5f);
            }
        }
    }

    private void freezeGame()
    {
        Time.timeScale = 0;
    }

    private void moveTerrian()
    {
    }

	public void farwadBtnScriptDown(){
        farwardParticle.SetActive(true);
        GlobalVariables.farwad=true;
    }

    public void farwadBtnScriptUp()
    {
        farwardParticle.SetActive(false);
        GlobalVariables.farwad = false;
    }
	
    //向后移动
    public void backBtnScriptDown()
    {
        // Moving backward has no particle effect, unlike the other directions.
        GlobalVariables.back =true;
    }

    public void backBtnScriptUp()
    {
        GlobalVariables.back = false;
    }
	
    //左右
    public void leftBtnScriptDown()
    {
        leftParticle.SetActive(true);
        GlobalVariables.left=true;
    }

    public void leftBtnScriptUp()
    {
        leftParticle.SetActive(false);
        GlobalVariables.left = false;
    }
    public void rightBtnScriptDown()
    {
        rigthParticle.SetActive(true);
        GlobalVariables.right=true;

    }

    public void rigthBtnScriptUp()
    {
        rigthParticle.SetActive(false);
        GlobalVariables.right = false;
    }

    //上下
    public void upBtnScriptDown()
    {
        upParticle.SetActive(true);
        GlobalVariables.up=true;

    }
    public void upBtnScriptUp()
    {
        upParticle.SetActive(false);
        GlobalVariables.up=false;
    }
    public void downBtnScriptDown()
    {
        downParticle.SetActive(true);
        GlobalVariables.down=true;
    }
    public void downBtnScriptUp()
    {
        downParticle.SetActive(false);
        GlobalVariables.down=false;
    }

    public void pauseBtnScript()
    {
        audio.clip = buttonClick;
        audio.Play();
        audio.loop = false;
        // This freezes physics and Update motion. The time scale outlives scenes, so the
        // scene-load and resume handlers set it back to 1.
        Time.timeScale=0;
        pauseDialog.SetActive(true);
        gameGUI.SetActive(false);
        AudioListener.volume = 0f;
        Debug.Log("插屏 暂停");
        Constant.GetInstance.changeState(0);
    }

    public void resumeBtnScript()
    {
        Time.timeScale=1;
        pauseDialog.SetActive(false);
        gameGUI.SetActive(true);
        // Volume comes back only if the sound pref is on, because pause muted it regardless.
        if(PlayerPrefs.GetInt("sound").Equals(1))
        {
            AudioListener.volume = 1;
        }
        audio.Play();
        audio.clip = boostLoop;
        audio.loop = true;
        audio.Play();
    }

    public void soundBtnScript()
    {
        // Any value other than 0 counts as on, so the toggle turns sound off and stores 0.
        if (PlayerPrefs.GetInt("sound").Equals(0))
        {
            soundImage.sprite = soundOn;
            PlayerPrefs.SetInt("sound",1);
            AudioListener.volume = 1;
        }
        else
        {
            soundImage.sprite = soundOff;
            PlayerPrefs.SetInt("sound",0);
            AudioListener.volume = 0;
        }
    }

    public void replayBtnScript()
    {
        Time.timeScale=1;
		// Scene index 2 is reloaded for a replay, and index 0 is used for home.
		Application.LoadLevel (2);
        if(PlayerPrefs.GetInt("sound").Equals(1))
        {
            AudioListener.volume = 1;
        }
        audio.clip = buttonClick;
		// The shared flags are static and survive the scene load, so they must be cleared or the
		// car would keep moving.
		GlobalVariables.reset ();
        audio.Play();
    }

    public void homeBtnScript()
    {
        Time.timeScale=1;
		Application.LoadLevel (0);
        if(PlayerPrefs.GetInt("sound").Equals(1))
        {
            AudioListener.volume = 1;
        }
        audio.clip = buttonClick;
        audio.Play();
        GlobalVariables.reset();
    }
}
