/*
 * Draws an on-screen steering wheel with immediate mode GUI and turns touch drags on it into
 * steeringWheelsteerAngle. This is a static value in degrees, clamped to plus or minus
 * steeringWheelMaximumsteerAngle. Start sizes and places the wheel, Update tracks one finger at a
 * time by fingerId, and OnGUI draws the texture rotated by the current angle. When no finger holds
 * the wheel, the angle returns to zero at steeringWheelResetPosspeed degrees per second.
 */
using UnityEngine;

public class SteeringControllerScript : MonoBehaviour {

	private float _steeringWheelGuiScale;

	public float steeringWheelGuiScale          = 256f;
	public float steeringWheelXOffset           = 0f;
	public float steeringWheelYOffset           = 30f;
	public Vector2  steeringWheelPivotPos       = Vector2.zero;

	public Texture2D                steeringWheelTexture;

	public float steeringWheelResetPosspeed     = 180f;
	public static float steeringWheelsteerAngle = 0f;

	private bool steeringWheelIsTouching        = false;
	private Rect steeringWheelTextureRect;
	private int touchId                         = -1;
	private Vector2 steeringWheelWheelCenter;
	private float  steeringWheelOldAngle;
	public static float steeringWheelMaximumsteerAngle = 180;
	private Vector2 touchPos;

	private bool isTranparent = false;
	public static void testW(){
	}
	// Use this for initialization
	void Start () 
	{
		steeringWheelIsTouching = false;
		SteeringWheelInit ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		SteeringWheelControlling ();
	}



	void OnGUI()
	{
		if (isTranparent) {
			GUI.color = new Color32 (255, 255, 255, 220);
		} else {
			GUI.color = new Color32 (255, 255, 255,220);
		}
		Matrix4x4 matrixBackup = GUI.matrix;
		// Negating the angle makes the drawn wheel follow the finger; the matrix is restored
		// afterwards so other GUI draws are not rotated.
		GUIUtility.RotateAroundPivot (-steeringWheelsteerAngle, steeringWheelTextureRect.center + steeringWheelPivotPos);
		GUI.DrawTexture (steeringWheelTextureRect, steeringWheelTexture);
		GUI.matrix = matrixBackup;
	}


	public void  SteeringWheelInit()
	{
		_steeringWheelGuiScale  = (Screen.width)*0.3f;
	
		steeringWheelIsTouching = false;
		// The rect is in GUI coordinates with y measured from the top. The centre is converted to
		// screen coordinates with y from the bottom to match touch positions. On a 1000 by 500
		// screen the rect is (10, 200, 300, 279) and the centre is (160, 160.5).
		steeringWheelTextureRect = new Rect (Screen.width*0.01f, Screen.height*0.4f, _steeringWheelGuiScale, _steeringWheelGuiScale*0.93f);
		steeringWheelWheelCenter = new Vector2 (steeringWheelTextureRect.x + steeringWheelTextureRect.width * 0.5f, Screen.height - steeringWheelTextureRect.y - steeringWheelTextureRect.height * 0.5f);
		steeringWheelsteerAngle = 0;
	}

	public void  SteeringWheelControlling()
	{
		if (steeringWheelIsTouching) {
			isTranparent = false;
			foreach (Touch touch in Input.touches) {
				if (touch.fingerId == touchId) {
					touchPos = touch.position;
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
						
						steeringWheelIsTouching = false;
					}
				}
			}
			// Vector2.Angle is unsigned, from 0 to 180 measured from straight up, so the side of
			// the centre decides the sign of each change; touches within 20 pixels of the centre
			// are ignored.
			float _ang = Vector2.Angle (Vector2.up, touchPos - steeringWheelWheelCenter);
			if (Vector2.Distance (touchPos, steeringWheelWheelCenter) > 20) {
				
				if (touchPos.x > steeringWheelWheelCenter.x) {
					steeringWheelsteerAngle -= _ang - steeringWheelOldAngle;
				} else {
					steeringWheelsteerAngle += _ang - steeringWheelOldAngle;
				}

			}
			if (steeringWheelsteerAngle > steeringWheelMaximumsteerAngle) {
				
				steeringWheelsteerAngle = steeringWheelMaximumsteerAngle;
			} else if (steeringWheelsteerAngle < -steeringWheelMaximumsteerAngle) {
				steeringWheelsteerAngle = -steeringWheelMaximumsteerAngle;
			}
			// Stored even when the drag was ignored, so each change is measured from the previous
			// frame.
			steeringWheelOldAngle = _ang;
		} else {
			isTranparent = true;
			foreach (Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Began) {
					// Touch y is flipped to GUI coordinates before testing the rect.
					if (steeringWheelTextureRect.Contains (new Vector2 (touch.position.x, Screen.height - touch.position.y))) {
						steeringWheelIsTouching = true;
						steeringWheelOldAngle = Vector2.Angle (Vector2.up, touch.position - steeringWheelWheelCenter);
						touchId = touch.fingerId;
					}
				}
			}
			if (!Mathf.Approximately (0.0f, steeringWheelsteerAngle)) {
				float _CurrentSpeed = steeringWheelResetPosspeed * Time.deltaTime;
				// Snaps to zero when one frame's step would overshoot: at 180 degrees per second
				// and 0.02 seconds the step is 3.6, so an angle of 2 becomes 0.
				if (Mathf.Abs (_CurrentSpeed) > Mathf.Abs (steeringWheelsteerAngle)) {
					steeringWheelsteerAngle = 0;
					return;
				}
				if (steeringWheelsteerAngle > 0) {
					steeringWheelsteerAngle -= _CurrentSpeed;
				} else {
					steeringWheelsteerAngle += _CurrentSpeed;
				}
			}
		}

	}

}
