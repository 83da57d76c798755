using UnityEngine;
using UnityEngine.UI;

public class CountDownTimer : MonoBehaviour 
{

	public float sec = 180;
	float min;
	float hr;
	float tmpSecond;
	private Text countDownTime;

	public GameObject failedDialog;
	public bool openInsert = false;

	// Use this for initialization
	void  Start () {
		countDownTime = GetComponent <Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		CountDownTimerMethod ();

	}


	void CountDownTimerMethod()
	{
		
		sec -= Time.deltaTime;

		// Above 59 seconds the text shows minutes and seconds, unpadded. For example, 125.4 gives
		// "2:5".
		if (sec > 59) {

			min = sec / 60;
			countDownTime.text = "" + (int)min + ":" + (int)(sec % 60);

		} else if (sec > 0) {

			countDownTime.text = "00:" + (int)sec;

		} else {

			countDownTime.text = string.Empty;

		}


		// The failed dialog is set active every frame after time runs out. openInsert limits the
		// state change to once.
		if (sec < 0) {
			failedDialog.SetActive (true); //failed panel  for Destination to next station Scene
            if (!openInsert)
            {
                openInsert = true;
                // 展示插屏
                Debug.Log("插屏 失败");
                Constant.GetInstance.changeState(3);
            }
		}
	}
		
}
