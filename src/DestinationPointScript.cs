/*
 * Runs one destination stop for a driving level. Awake picks the station target and time limit
 * from the saved level. Update counts the timer down, shows the distance to this object and shows
 * the approach hint. The trigger callbacks decide whether a stop counts: the player must stay
 * inside until timeCounter drops below zero, and leaving earlier resets it. Reaching the target
 * shows the completed dialog and saves progress, while running out of time shows the reward or
 * failed dialog. bOver stops the countdown, and openInsert makes the pause and changeState(3)
 * happen once.
 */
using UnityEngine;
using UnityEngine.UI;

public class DestinationPointScript : MonoBehaviour {

	private GameObject player;
	public  Text txtNextStaitonDistance, txtNextStation, txtOpenCloseDoor, txtPassedStation, txtWarning;
	private bool playerStayed  = false;   // When true Player at destination
	/// <summary>
	/// Seconds the player must stay inside the trigger before the door button unlocks; counted down
	/// in Update while playerStayed is true and reset to 3 on every exit.
	/// </summary>
	public  float timeCounter = 3f;
	public  Button btnOpenCloseDoor;
	/// <summary>
	/// Starts true; OpenCloseDoor flips it, and while it is false Update pins sliderRace to 0.
	/// </summary>
	private bool   doorOpen    = true;
	private string currentGameObjectName;
	public  GameObject stationOne;
	public  GameObject stationTwo;
	public  Text txtLevelName;

	// For level completed, Earned Coins and covered stations
	public  Text txtEarnedCoins, txtCoveredStations, txtStatioNumber, txtTargetCoveredStations;
	public  int  totalStationsToBeCovered = 5;
	private int  coveredStations;
	private int  stationNumber;
	private int  earnCoins;

	// For completed Dialog
	public  GameObject completedDialog;
	public  GameObject failedDialog;
	public  GameObject PauseDialog;
	public  GameObject rewardDialog;
	public  Slider     sliderRace;

    private bool       btnClicked;

    // For time counter
    public  Text    countDownTime;
	public  float   sec = 180;
	private float   min;

	private int     levelNumber;
    /// <summary>
    /// Set the first time the level ends, so the pause and changeState(3) run at most once;
    /// getReward does not clear it, so a second timeout after a reward skips them.
    /// </summary>
    private bool    openInsert = false;

	public  GameObject[] teach2;
    private bool bOver = false;
    /// <summary>
    /// Level 1 tutorial progress: 0 until the approach hint first shows, 1 until the first stay in
    /// the trigger, then 2.
    /// </summary>
    private int teachStep = 0;

	void  Awake(){
		// Awake runs before Start, so the station target and time limit are set before Start
		// writes them into the labels; levels outside 1 to 9 keep the inspector values.
		levelNumber = PlayerPrefs.GetInt ("level", 1);

		if (levelNumber == 1) {
			totalStationsToBeCovered = 1;
			sec = 200;
		} else if (levelNumber == 2) {
			totalStationsToBeCovered = 2;
			sec = 120;
		} else if (levelNumber == 3) {
			totalStationsToBeCovered = 3;
			sec = 150;
		} else if (levelNumber == 4) {
			totalStationsToBeCovered = 4;
			sec = 200;
		} else if (levelNumber == 5) {
			totalStationsToBeCovered = 4;
			sec = 180;
		} else if (levelNumber == 6) {
			totalStationsToBeCovered = 6;
			sec = 240;
		} else if (levelNumber == 7) {
			totalStationsToBeCovered = 8;
			sec = 300;
		} else if (levelNumber == 8) {
			totalStationsToBeCovered = 12;
			sec = 500;
		} else if (levelNumber == 9) {
			totalStationsToBeCovered = 14;
			sec = 450;
		}
	}

	// Use this for initialization
	void  Start () {
		Time.timeScale = 1;
		player      = GameObject.FindGameObjectWithTag ("Main Player");
		btnOpenCloseDoor.interactable = false;
		currentGameObjectName = gameObject.name;

		// The level label is the loaded scene's build index minus two, shown out of 9.
		txtLevelName.text     = "关卡: " + (Application.loadedLevel - 2) + "/9";   //Puting Level name dynamically

		txtTargetCoveredStations.text     = "剩余车站:" + coveredStations + "/" + totalStationsToBeCovered;

		txtNextStation.text   = "距离下一站:";   // Puting the next station text on destination point
		txtPassedStation.text = "即将到站,准备停车";    // Puting the passed station text on destination point
		txtWarning.text       = "!危险!请停车";            // Puting the warning text on destination point
		txtOpenCloseDoor.text = "开门";    // Puting the Open Close Door text on destination point

	}

	void CountDownTimerMethod()
	{
        if (bOver)
        {
            return;
        }
		// Example: sec 125.7 gives min 2.095 and shows "2:5", with no zero padding on the seconds;
		// at 42.3 it shows "00:42"; at zero or below the label is cleared.
		sec -= Time.deltaTime;


		if (sec > 59) {

			min = sec / 60;
			countDownTime.text = "" + (int)min + ":" + (int)(sec % 60);

		} else if (sec > 0) {

			countDownTime.text = "00:" + (int)sec;

		} else {

			countDownTime.text = string.Empty;

		}


        if (sec < 0)
        {

            // bOver makes the early return above freeze sec at its negative value until getReward
            // adds time back.
            bOver = true;
            if (Constant.instance.getReward())
            {

                rewardDialog.SetActive(true);
            }
            else
            {

                failedDialog.SetActive(true);  //failed panel  for Destination to next station Scene
            }
            if (!openInsert)
            {
				Time.timeScale = 0;
                openInsert = true;
                // 展示插屏
                Debug.Log("插屏 失败");

                Constant.GetInstance.changeState(3);
            }
            if(PlayerPrefs.GetInt("level", 1) == 1)
            {

				showTeach(2);

            }
           
        }

	}

    public void  clickReward(){
        Constant.GetInstance.openVideo(1);
    }


    public void getReward()
    {

		Time.timeScale = 1;
        bOver = false;
        // sec is slightly negative here, so the player gets just under 60 seconds: -0.02 becomes
        // 59.98. Clearing bOver restarts the countdown on the next Update.
        sec = sec + 60;
        rewardDialog.SetActive(false);
    }

    public void closeReward()
    {

		Time.timeScale = 1;
        rewardDialog.SetActive(false);
        failedDialog.SetActive(true);


        Debug.Log("插屏 失败");

        Constant.GetInstance.changeState(3);
		// Time ends paused: timeScale goes back to 0 after the dialogs are switched.
		Time.timeScale = 0;
    }

    // Update is called once per frame
    void Update () {
		CountDownTimerMethod ();

		// The distance is rounded to whole units before scaling, so the kilometre value moves in
		// steps of 0.002.
		float dist = Mathf.Round(Vector3.Distance (player.transform.position, gameObject.transform.position));

		// Each unit counts as 2 metres: 100 units gives 0.2 km.
		double doubleOfDistKm = System.Math.Round(dist*2/1000, 2);

		txtNextStaitonDistance.text = doubleOfDistKm + " 公里";

		if(playerStayed){
			timeCounter -= Time.deltaTime;
		}

		// The approach hint shows for rounded distances of 51 to 124 units, because 50 gives
		// exactly 0.1 and 125 gives exactly 0.25, and both are excluded. Its first showing moves
		// the level 1 tutorial to step 1.
		if (doubleOfDistKm < 0.25 && doubleOfDistKm > 0.1) {
			txtPassedStation.gameObject.SetActive (true);
			if (teachStep == 0) {
				teachStep = 1;
			}
		} else {
			txtPassedStation.gameObject.SetActive (false);
		}


		if (doorOpen == false) {
			sliderRace.value = 0f;
		}


	}


    public  void showTeach(int num)
    {

		Time.timeScale = 1;
        // Hides the previous panel and shows panel num if it exists; showTeach(2) hides teach2[1]
        // and shows teach2[2] only when the array has at least three entries. Time resumes either
        // way.
        if (num - 1 >= 0)

        {
            teach2[num - 1].SetActive(false);
        }

        if (num < teach2.Length)
        {
            teach2[num].SetActive(true);
			Constant.instance.changeState(0);
        }
    }


	/// <summary>
	/// Called every physics step while a collider is inside. On level 1 the first stop pauses once
	/// for tutorial step 0, then teachStep moves to 2. The door button unlocks only after
	/// timeCounter reaches zero.
	/// </summary>
	void OnTriggerStay(Collider col){
                                    
		Debug.Log ("OnTriggerStay");
		if (col.CompareTag("Main Player")) {    // Player collides with destination point

			playerStayed = true;

            // Runs once: teachStep must be 1, which Update sets on the first approach hint, and it
            // becomes 2 here, so later stays go to the timer branches.
            if (PlayerPrefs.GetInt("level", 1) == 1 &&  teachStep == 1)
            {

                teachStep = 2;
                teach2[0].SetActive(true);
                Time.timeScale = 0;
            }
            else if (timeCounter <= 0) {
                Debug.Log("OnTriggerStay 1");

                btnOpenCloseDoor.interactable = true;

				txtNextStation.gameObject.SetActive (false);

				txtOpenCloseDoor.gameObject.SetActive (true);      // switching texts

			} else {

                Debug.Log("OnTriggerStay 2");

                btnOpenCloseDoor.interactable = false;

				txtNextStation.gameObject.SetActive (true);

				txtOpenCloseDoor.gameObject.SetActive (false);      // switching texts

			}
		}
	}


	void OnTriggerExit(Collider col){


		Debug.Log ("OnTriggerExit");

		// For Stations numbers
		stationNumber       = RoadGenerator.roadBlockCount;
		txtStatioNumber.text = "" + stationNumber;

		// Leaving before timeCounter runs out discards the stop; a value of exactly 0 matches
		// neither branch and is only reset below.
		if (timeCounter > 0) {  //Skipped the Station

			txtNextStation.gameObject.SetActive (true);

			txtOpenCloseDoor.gameObject.SetActive (false);      // switching texts

			btnOpenCloseDoor.interactable = false;

			playerStayed = false;

		} else if (timeCounter < 0) { //If Successfuly game

			// Increments the shared count and copies it locally, so the completion check uses the
			// total across all stops.
			coveredStations = GlobalVariables.coveredStation = GlobalVariables.coveredStation+1;
			txtCoveredStations.text = "" + coveredStations;
			txtTargetCoveredStations.text = "剩余车站:"+ coveredStations+"/"+ totalStationsToBeCovered;

			// Shows the global coin total plus 948; the sum is not written back to
			// GlobalVariables.
			earnCoins = GlobalVariables.earnedCoins + 948;
			txtEarnedCoins.text = "" + earnCoins;              /// Coins earnings, just example values

			txtOpenCloseDoor.text = "开门";    // Puting the Open Close Door text on destination point

			if (coveredStations >= totalStationsToBeCovered) {    //Once game completed
				completedDialog.SetActive (true);
                bOver = true;

                if (PlayerPrefs.GetInt("level", 1) == 1)
                {

                    showTeach(2);

                }


                // Levels 1 to 8 mark themselves cleared and set the next level as current; Save
                // writes both.
                if (levelNumber == 1) {
					PlayerPrefs.SetInt ("level1Cleared", 1);
					PlayerPrefs.SetInt("level",2);
				} else if (levelNumber == 2) {
					PlayerPrefs.SetInt ("level2Cleared", 1);
					PlayerPrefs.SetInt("level",3);
				} else if (levelNumber == 3) {
					PlayerPrefs.SetInt ("level3Cleared", 1);
					PlayerPrefs.SetInt("level",4);
				} else if (levelNumber == 4) {
					PlayerPrefs.SetInt ("level4Cleared", 1);
					PlayerPrefs.SetInt("level",5);
				} else if (levelNumber == 5) {
					PlayerPrefs.SetInt ("level5Cleared", 1);
					PlayerPrefs.SetInt("level",6);
				} else if (levelNumber == 6) {
					PlayerPrefs.SetInt ("level6Cleared", 1);
					PlayerPrefs.SetInt("level",7);
				} else if (levelNumber == 7) {
					PlayerPrefs.SetInt ("level7Cleared", 1);
					PlayerPrefs.SetInt("level",8);
				} else if (levelNumber == 8) {
					PlayerPrefs.SetInt ("level8Cleared", 1);
					PlayerPrefs.SetInt("level",9);
				}
				PlayerPrefs.Save ();

                if (!openInsert)
                {
					Time.timeScale = 0;
                    openInsert = true;
                    // 展示插屏
                    Debug.Log("插屏 胜利");

					Constant.GetInstance.changeState(3);
                }
			}
		}
		// Each exit resets the stay timer. Based on this object's name, it also swaps which of the
		// two station objects is active.
		timeCounter = 3f;
		playerStayed = false;
		if(currentGameObjectName == "destinationPlank2") {
			stationOne.SetActive (true);
			stationTwo.SetActive (false);
		} else if(currentGameObjectName == "destinationPlank1"){
			stationOne.SetActive (false);
			stationTwo.SetActive (true);
		}

	}



	public void OpenCloseDoor(){
		
		// The first press closes the door: the text changes and Update holds the slider at 0. The
		// second press reopens it and hides the door text.
		if (doorOpen) {
			doorOpen = false;
			txtOpenCloseDoor.text = "关门";
		} else {
			doorOpen = true;
			txtOpenCloseDoor.gameObject.SetActive (false);
		}

	}
}
