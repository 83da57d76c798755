/*
 * Bridges the game to the Android activity that hosts Unity. Every call looks up the current
 * activity through UnityPlayer and invokes a Java method of the same name, so the activity must
 * implement each one. The getters also cache the returned value in a public field. Other scripts
 * reach it through GetInstance.
 */
using UnityEngine;

public class Constant : MonoBehaviour
{

    public static Constant instance;

    public int nStatus=0;
    public bool bReward=true;
    public bool bOrder=true;
    public string sChannel="none";

    public static Constant GetInstance
    {
        get
        {
            // The instance is created lazily on first access, since Awake never assigns the shared
            // field.
            if (instance == null)
            {
                Debug.Log("Constant instance");
                instance = new Constant();
            }
            return instance;
        }
    }


    void Awake(){
    }


    public AndroidJavaObject getAndroidJo(){
        // The activity is looked up anew on every call rather than cached, so each bridge call
        // repeats the JNI lookup.
        AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        return playerClass.GetStatic<AndroidJavaObject>("currentActivity");
    }
    public void androidJni(string name)
    {
        getAndroidJo().Call(name);
    }

    public int getStatus()
    {
        nStatus = getAndroidJo().Call<int>("getStatus");
        return nStatus;
    }

    public bool getReward()
    {
        bReward = getAndroidJo().Call<bool>("getReward");
        return bReward;
    }

    public bool getOrder()
    {
        bOrder = getAndroidJo().Call<bool>("getOrder");
        return bOrder;
    }
    public string getChannel()
    {
        sChannel = getAndroidJo().Call<string>("getChannel");
        return sChannel;
    }

    public void openInsert()
    {
        androidJni("openInsert");
    }

    public void openBanner()
    {
        androidJni("openBanner");
    }
    public void destroyBanner()
    {
        androidJni("destroyBanner");
    }
    public void openVideo(int num)
    {
        getAndroidJo().Call("openVideo", num);
    }

    public void exit()
    {
        androidJni("exit");
    }
    public void pay(int num)
    {
        getAndroidJo().Call("pay", num);
    }

    public void gameOver()
    {
        androidJni("gameOver");
    }

    public void changeState(int num)
    {
        Debug.Log("changeState"+num);
        // Game code passes 2 when play starts and 0 on pause or on the level menu.
        getAndroidJo().Call("changeState", num);
    }
    public void setScene(int num)
    {
        getAndroidJo().Call("setScene",num);
    }

    public void moreGame()
    {
        androidJni("moreGame");
    }
    public void clickYS()
    {
        androidJni("clickYS");
    }

    public void showTip(string s){
        getAndroidJo().Call("showTip",s);
    }

}
