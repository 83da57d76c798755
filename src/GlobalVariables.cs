/*
 * Holds static input and game-state flags across scenes. The button handlers, the collision
 * scripts and GameController all share them.
 */
using UnityEngine;
using UnityEngine.UI;

public class GlobalVariables : MonoBehaviour
{

    public static bool up = false;
    public static bool down = false;
    public static bool left = false;
    public static bool right = false;
    public static bool farwad = false;
    public static bool back =false;

    /// <summary>
    /// Raised by LevelFailedScript and consumed by GameController.Update.
    /// </summary>
    public static bool levelFailed = false;
    public static bool gamePaused = false;

    public static bool isGroundFor=false, isGroundBac=false, isGroundLef=false, isGroundRig=false;

    public static int coveredStation;
    public static int stationNumber;
    public static int earnedCoins;

    /// <summary>
    /// Clears every bool flag but keeps the three counters, which reset never touches.
    /// </summary>
    public static void reset()
    {

		up = false;
	    down = false;
        left = false;
        right = false;
        farwad = false;
		back =false;

        levelFailed = false;
        gamePaused = false;

        isGroundFor=false; isGroundBac=false; isGroundLef=false; isGroundRig=false;

    }


}
