/*
 * Drives each game feature through scene loads, scripted steps and frame advances, then asserts on
 * scene objects, saved preferences, UI text and time scale. Each test starts from a scene load, so
 * a test relies only on the preferences it sets itself. Values that outlive a scene, such as
 * `Engine.QuitRequested`, `AndroidJavaObject.answers` and static counters, are reset by the test
 * that changes them. Native Android calls are checked through the `AndroidJavaObject.calls` log,
 * and their return values come from `answers`.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One short test for each job of the game.</summary>
public class JobTests : GameTest
{
    /// <summary>
    /// The menu reads the string preference "sound", and only the value "false" is expected to mute
    /// the listener, giving volume 0.
    /// </summary>
    [Fact]
    public void MenuSoundFollowsTheSavedString()
    {
        Program.Load("MainMenu");
        Assert.Equal(1, AudioListener.volume);
        PlayerPrefs.SetString("sound", "false");
        Program.Load("MainMenu");
        Assert.Equal(0, AudioListener.volume);
    }

    /// <summary>
    /// The menu spawns a fish and a car particle on a 120-frame cycle: nothing is active after 119
    /// frames, and exactly one of each is active two frames later.
    /// </summary>
    [Fact]
    public void MenuAmbienceShowsAFishAndOneParticleEveryTwoSeconds()
    {
        Program.Load("MainMenu");
        Do("frames 119");
        Assert.DoesNotContain(Engine.Objects, o => o.activeSelf && o.name.StartsWith("Fish"));
        Do("frames 2");
        Assert.Single(Engine.Objects, o => o.activeSelf && o.name.StartsWith("Fish"));
        Assert.Single(Engine.Objects, o => o.activeSelf && o.name.StartsWith("CarParticle"));
    }

    [Fact]
    public void RaceOpensLevelSelection()
    {
        Program.Load("MainMenu");
        Do("send MenuController raceBtnScript");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Active("LevelSelection"));
    }

    /// <summary>
    /// The store links are expected in printed output, so the check looks only at the URL prefixes
    /// and not at the app ids.
    /// </summary>
    [Fact]
    public void MoreGamesAndRateOpenTheStore()
    {
        Program.Load("MainMenu");
        var printed = Printed(() => Do("send MenuController moreBtnScript", "send MenuController rateBtnScript"));
        Assert.Contains("https://play.google.com/store/apps/developer?id=", printed);
        Assert.Contains("https://play.google.com/store/apps/details?id=", printed);
    }

    /// <summary>
    /// The settings toggle writes the same string key "sound" that the menu reads. Escape then
    /// saves it, closes the dialog and mutes the listener at once.
    /// </summary>
    [Fact]
    public void SettingsShowAndSaveTheSoundChoice()
    {
        PlayerPrefs.SetString("sound", "true");
        Program.Load("MainMenu");
        Do("send MenuController settingBtnScript");
        Assert.True(Active("SettingDialog"));
        Assert.True(Get<Toggle>("SoundOn").isOn);
        Do("set SoundOff true", "key Escape");
        Assert.False(Active("SettingDialog"));
        Assert.True(Active("MenuDialog"));
        Assert.Equal("false", PlayerPrefs.GetString("sound"));
        Assert.Equal(0, AudioListener.volume);
    }

    /// <summary>
    /// Quitting needs two steps. "No" restores the menu, and only "yes" sets the quit flag. The
    /// flag is cleared at the end so later tests don't start with it set.
    /// </summary>
    [Fact]
    public void EscapeAsksBeforeQuitting()
    {
        Program.Load("MainMenu");
        Do("key Escape");
        Assert.True(Active("ExitDialog"));
        Assert.False(Active("MenuDialog"));
        Do("send MenuController noBtnScript");
        Assert.False(Active("ExitDialog"));
        Assert.True(Active("MenuDialog"));
        Do("send MenuController yesBtnScript");
        Assert.True(Engine.QuitRequested);
        Engine.QuitRequested = false;
    }

    /// <summary>
    /// The colour choice is stored as "carColor". It is applied both to the menu car and, after a
    /// level load, to the player's texture and wing colour.
    /// </summary>
    [Fact]
    public void CarColourIsSavedAndPaintsThePlayer()
    {
        Program.Load("MainMenu");
        Do("send MenuCar RedCar");
        Assert.Equal("red", Get<Renderer>("MenuCar").material.mainTexture.name);
        Assert.Equal(Color.red, Get<Renderer>("Wing1").material.color);
        Assert.Equal("red", PlayerPrefs.GetString("carColor"));
        Level(2);
        Assert.Equal("red", Get<Renderer>("Player").material.mainTexture.name);
        Assert.Equal(Color.red, Get<Renderer>("Wing2").material.color);
    }

    /// <summary>
    /// A level button unlocks when the previous level's "levelNCleared" flag is 1. With only level
    /// 1 cleared, btn2 is unlocked and btn3 stays locked.
    /// </summary>
    [Fact]
    public void LevelButtonsUnlockOnceThePreviousLevelIsCleared()
    {
        PlayerPrefs.SetInt("level1Cleared", 1);
        Program.Load("LevelSelection");
        Assert.Equal("unlock", Get<Image>("btn2").sprite.name);
        Assert.True(Get<Button>("btn2").interactable);
        Assert.Equal("lock", Get<Image>("btn3").sprite.name);
        Assert.False(Get<Button>("btn3").interactable);
    }

    /// <summary>
    /// The build index is the level number plus 2. Level 3 loads index 5, level 4 loads index 6 and
    /// level 2 loads index 4.
    /// </summary>
    [Fact]
    public void PickingALevelPlaysThatLevel()
    {
        Program.Load("LevelSelection");
        Do("select btn3", "send LevelSelection LevelButtonClicked");
        Assert.Equal(3, PlayerPrefs.GetInt("level"));
        Assert.Equal(5, Application.loadedLevel);
        Assert.Equal("关卡: 3/9", TextOf("LevelName"));
    }

    /// <summary>
    /// The gift uses video slot 0, while the time-out reward uses slot 1. A reward clears level 1.
    /// Clearing the answers and reloading hides the gift, so the gift is shown only while
    /// "getReward" answers true.
    /// </summary>
    [Fact]
    public void GiftAndVideoRewardUnlockTheNextLevel()
    {
        AndroidJavaObject.answers["getReward"] = true;
        Program.Load("LevelSelection");
        Assert.True(Active("Gift"));
        Do("send LevelSelection clickVideo", "send LevelSelection getReward");
        Assert.Contains("openVideo(0)", AndroidJavaObject.calls);
        Assert.Equal(1, PlayerPrefs.GetInt("level1Cleared"));
        Assert.True(Get<Button>("btn2").interactable);
        AndroidJavaObject.answers.Clear();
        Program.Load("LevelSelection");
        Assert.False(Active("Gift"));
    }

    [Fact]
    public void EscapeLeavesLevelSelection()
    {
        Program.Load("LevelSelection");
        Do("key Escape");
        Assert.Equal(0, Application.loadedLevel);
    }

    /// <summary>
    /// The steering button stores controller scheme 2 and then loads the saved level 4, which is
    /// build index 6.
    /// </summary>
    [Fact]
    public void ControlSchemeIsSavedAndTheLevelLoads()
    {
        PlayerPrefs.SetInt("level", 4);
        Program.Load("LevelSelection");
        Do("select btnSteering", "send LevelSelection ButtonClick");
        Assert.Equal(2, PlayerPrefs.GetInt("Controller"));
        Assert.Equal(6, Application.loadedLevel);
    }

    /// <summary>
    /// With scheme 0, only the acceleration controls are active. The first truck is active and the
    /// other trucks are hidden.
    /// </summary>
    [Fact]
    public void TheFirstTruckAndTheSavedControlsAreOn()
    {
        PlayerPrefs.SetInt("Controller", 0);
        Level(2);
        Assert.True(Active("Player"));
        Assert.False(Active("Truck2"));
        Assert.False(Active("Truck3"));
        Assert.True(Active("AccelerationControls"));
        Assert.False(Active("SimpleControls"));
        Assert.False(Active("SteeringControls"));
    }

    /// <summary>
    /// Holding forward for 60 frames moves the player about 10 units along z. Steering right turns
    /// the heading so that its x component passes 0.3. The "rigth" spelling matches the handler
    /// name on the controller.
    /// </summary>
    [Fact]
    public void DrivingForwardMovesThePlayerAndSpinsTheTires()
    {
        Level(2);
        Do("send GameController farwadBtnScriptDown", "frames 60");
        Assert.InRange(Obj("Player").transform.position.z, 9.5f, 10.5f);
        Assert.True(Active("ForwardParticle"));
        Assert.NotEqual(Quaternion.identity, Obj("Tire1").transform.rotation);
        Do("send GameController rightBtnScriptDown", "frames 60", "send GameController rigthBtnScriptUp");
        Assert.True((Obj("Player").transform.rotation * Vector3.forward).x > 0.3f);
        Do("send GameController farwadBtnScriptUp");
        Assert.False(Active("ForwardParticle"));
    }

    /// <summary>
    /// After 490 frames of driving forward, a rock copy appears at exactly (0, 3, 60), together
    /// with seaweed or coral copies and a fish.
    /// </summary>
    [Fact]
    public void SceneryIsCopiedAtTheFrontPoint()
    {
        Level(2);
        Do("send GameController farwadBtnScriptDown", "frames 490");
        var rock = Obj("Rock(Clone)").transform.position;
        Assert.Equal(new Vector3(0, 3, 60), rock);
        Assert.Contains(Engine.Objects, o => o.name is "SeaWeed(Clone)" or "Coral(Clone)");
        Assert.Contains(Engine.Objects, o => o.activeSelf && o.name.StartsWith("Fish"));
    }

    /// <summary>
    /// A rock hit stops forward drive, plays the crash sound and shows the failed dialog. The game
    /// pauses only after 31 more frames, which leaves the failure visible while time still runs.
    /// </summary>
    [Fact]
    public void HittingARockFailsTheLevel()
    {
        Level(2);
        Do("send GameController farwadBtnScriptDown", "enter Player Rock");
        Assert.True(Get<AudioSource>("Player").isPlaying);
        Assert.True(Active("FailedDialog"));
        Assert.False(Active("GameGUI"));
        Assert.False(GlobalVariables.farwad);
        Assert.Equal(1, Time.timeScale);
        Do("frames 31");
        Assert.Equal(0, Time.timeScale);
    }

    /// <summary>
    /// In game, the sound button toggles an integer preference named "sound", while the menu stores
    /// a string under the same key. The button sprite follows the value: 1 shows "on" and 0 shows
    /// "off".
    /// </summary>
    [Fact]
    public void PauseResumeSoundReplayAndHome()
    {
        Level(2);
        Do("send GameController pauseBtnScript");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("PauseDialog"));
        Do("send GameController resumeBtnScript");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("PauseDialog"));
        Assert.True(Active("GameGUI"));
        Do("send GameController soundBtnScript");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal("on", Get<Image>("SoundButton").sprite.name);
        Do("send GameController soundBtnScript");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Equal("off", Get<Image>("SoundButton").sprite.name);
        // Replay reloads the current level, build index 4 for level 2. Home loads index 0.
        Do("send GameController replayBtnScript");
        Assert.Equal(4, Application.loadedLevel);
        Do("send GameController homeBtnScript");
        Assert.Equal(0, Application.loadedLevel);
    }

    /// <summary>
    /// A stop counts only after the player stays on the plank long enough. At 100 frames the door
    /// button is still disabled, and at 200 it is enabled. Leaving then counts one station, awards
    /// 948 coins and moves the target to plank 2. Passing through a plank without waiting leaves
    /// the count at 1.
    /// </summary>
    [Fact]
    public void StoppingThreeSecondsCountsTheStation()
    {
        Level(2);
        Do("enter destinationPlank1 Player", "frames 100");
        Assert.False(Get<Button>("DoorButton").interactable);
        Do("frames 100");
        Assert.True(Get<Button>("DoorButton").interactable);
        Do("exit destinationPlank1 Player");
        Assert.Equal("1", TextOf("CoveredStations"));
        Assert.Equal("948", TextOf("EarnedCoins"));
        Assert.Equal("" + RoadGenerator.roadBlockCount, TextOf("StationNumber"));
        Assert.False(Active("destinationPlank1"));
        Assert.True(Active("destinationPlank2"));
        Do("enter destinationPlank2 Player", "exit destinationPlank2 Player", "frames 200");
        Do("enter destinationPlank1 Player", "exit destinationPlank1 Player");
        Assert.Equal("1", TextOf("CoveredStations"));
    }

    /// <summary>
    /// Clearing both planks of level 2 completes it. This sets "level2Cleared" to 1, advances the
    /// saved level to 3, pauses the game and unlocks btn3 in level selection.
    /// </summary>
    [Fact]
    public void ReachingTheTargetCompletesTheLevel()
    {
        Level(2);
        Stop("destinationPlank1");
        Assert.False(Active("CompletedDialog"));
        Stop("destinationPlank2");
        Assert.Equal("剩余车站:2/2", TextOf("TargetStations"));
        Assert.True(Active("CompletedDialog"));
        Assert.Equal(1, PlayerPrefs.GetInt("level2Cleared"));
        Assert.Equal(3, PlayerPrefs.GetInt("level"));
        Assert.Equal(0, Time.timeScale);
        Program.Load("LevelSelection");
        Assert.True(Get<Button>("btn3").interactable);
    }

    /// <summary>
    /// When time runs out, the reward dialog pauses the game. A granted video reward closes the
    /// dialog and restarts the countdown, which reads "00:58" shortly afterwards. Closing a later
    /// reward dialog without a reward fails the level and leaves the game paused.
    /// </summary>
    [Fact]
    public void TimeOutOffersAVideoForOneMoreMinute()
    {
        AndroidJavaObject.answers["getReward"] = true;
        Level(2);
        Engine.Frame(121);
        Assert.True(Active("RewardDialog"));
        Assert.Equal(0, Time.timeScale);
        Do("send destinationPlank1 clickReward");
        Assert.Contains("openVideo(1)", AndroidJavaObject.calls);
        Do("send destinationPlank1 getReward", "frames 2");
        Assert.False(Active("RewardDialog"));
        Assert.Equal("00:58", TextOf("CountDown"));
        Engine.Frame(60);
        Do("send destinationPlank1 closeReward");
        Assert.True(Active("FailedDialog"));
        Assert.Equal(0, Time.timeScale);
    }

    /// <summary>
    /// The next-station distance is shown in kilometres. It reads 0.4 at the start and 0.22 with
    /// the player moved to z = -90, where the approach banner also appears.
    /// </summary>
    [Fact]
    public void DistanceAndApproachBanner()
    {
        Level(2);
        Assert.Equal("0.4 公里", TextOf("NextStationDistance"));
        Assert.False(Active("PassedStation"));
        Obj("Player").transform.position = new Vector3(0, 0, -90);
        Do("frames 1");
        Assert.Equal("0.22 公里", TextOf("NextStationDistance"));
        Assert.True(Active("PassedStation"));
    }

    /// <summary>
    /// While the door is closed, the throttle slider is held at 0. Opening the door hides its
    /// button, and the slider then keeps 0.7.
    /// </summary>
    [Fact]
    public void TheClosedDoorHoldsTheThrottle()
    {
        Level(2);
        Do("send destinationPlank1 OpenCloseDoor");
        Assert.Equal("关门", TextOf("OpenCloseDoor"));
        Do("set RaceSlider 0.7");
        Assert.Equal(0, Get<Slider>("RaceSlider").value);
        Do("send destinationPlank1 OpenCloseDoor", "set RaceSlider 0.7");
        Assert.False(Active("OpenCloseDoor"));
        Assert.Equal(0.7f, Get<Slider>("RaceSlider").value);
    }

    /// <summary>
    /// The tutorial panels advance one by one while time stays paused. Only closing the third panel
    /// resumes time. A plank tutorial then shows Guide2 and reports state 0 to the native side.
    /// </summary>
    [Fact]
    public void TutorialPanelsStepOnWhilePaused()
    {
        PlayerPrefs.SetInt("level", 1);
        Program.Load("Level 1");
        Assert.True(Active("Teach1"));
        Assert.Equal(0, Time.timeScale);
        Do("send Player showTeach 1");
        Assert.False(Active("Teach1"));
        Assert.True(Active("Teach2"));
        Assert.Equal(0, Time.timeScale);
        Do("send Player showTeach 2", "send Player showTeach 3");
        Assert.False(Active("Teach3"));
        Assert.Equal(1, Time.timeScale);
        Do("send destinationPlank1 showTeach 1");
        Assert.True(Active("Guide2"));
        Assert.Contains("changeState(0)", AndroidJavaObject.calls);
    }

    /// <summary>
    /// With the brake at 0.2 and the throttle at 0.5, the train moves about 10 units toward
    /// negative z in 60 frames, and the distance readout stays "0". After release, the throttle
    /// falls back to between 0.2 and 0.3 within 30 frames, and a new value of 0.8 is kept.
    /// </summary>
    [Fact]
    public void TheThrottleMovesTheTrainOnceTheBrakeIsOff()
    {
        Level(2);
        Do("send Player BrakeSliderChange 0.2", "set RaceSlider 0.5", "send Player ChangeSliders", "frames 60");
        Assert.InRange(Obj("Player").transform.position.z, -10.5f, -9);
        Assert.Equal("Slider Value 0.5", TextOf("SliderValue"));
        Assert.Equal("0", TextOf("TotalDistance"));
        Do("send Player SliderUp", "frames 30");
        Assert.InRange(Get<Slider>("RaceSlider").value, 0.2f, 0.3f);
        Do("frames 40", "set RaceSlider 0.8", "send Player ChangeSliders", "frames 30");
        Assert.Equal(0.8f, Get<Slider>("RaceSlider").value);
    }

    /// <summary>
    /// The wiper button toggles both animations on and then off. Replay is expected to create a new
    /// player object, so the old reference must differ from the new one.
    /// </summary>
    [Fact]
    public void TrainButtons()
    {
        Level(1);
        Do("send Player TrainHorn Horn");
        Assert.True(Get<AudioSource>("Horn").isPlaying);
        Do("send Player PlayWiper");
        Assert.True(Get<Animation>("Wiper1").isPlaying && Get<Animation>("Wiper2").isPlaying);
        Do("send Player PlayWiper");
        Assert.False(Get<Animation>("Wiper1").isPlaying || Get<Animation>("Wiper2").isPlaying);
        PlayerPrefs.SetInt("level", 2);
        Do("send Player NextLevel");
        Assert.Equal(4, Application.loadedLevel);
        var player = Obj("Player");
        Do("send Player Replay");
        Assert.Equal(4, Application.loadedLevel);
        Assert.NotSame(player, Obj("Player"));
        Do("send Player Back");
        Assert.Equal(0, Application.loadedLevel);
    }

    /// <summary>
    /// Dragging the touch sets the wheel angle to about -90. After release, the wheel returns at
    /// about 3 degrees per frame: -90 + 15 × 3 = -45. After 16 more frames it rests at exactly 0,
    /// so the return stops at zero instead of passing it.
    /// </summary>
    [Fact]
    public void TheSteeringWheelFollowsTheFingerAndReturns()
    {
        PlayerPrefs.SetInt("Controller", 2);
        Level(2);
        Do("touch 1 307 600 Began", "touch 1 500 380 Moved");
        Assert.InRange(SteeringControllerScript.steeringWheelsteerAngle, -91, -89);
        Do("touch 1 500 380 Ended", "frames 15");
        Assert.InRange(SteeringControllerScript.steeringWheelsteerAngle, -46, -44);
        Do("frames 16");
        Assert.Equal(0, SteeringControllerScript.steeringWheelsteerAngle);
    }

    /// <summary>
    /// The timer shows minutes without padding ("1:59") and two-digit minutes below one minute
    /// ("00:49"). It shows an empty string once the time-up dialog appears.
    /// </summary>
    [Fact]
    public void TheTimerCountsDownToTheTimeUpDialog()
    {
        Level(8);
        Engine.Frame(60);
        Assert.Equal("1:59", TextOf("Timer"));
        Engine.Frame(70);
        Assert.Equal("00:49", TextOf("Timer"));
        Assert.False(Active("TimeUpDialog"));
        Engine.Frame(50);
        Assert.Equal("", TextOf("Timer"));
        Assert.True(Active("TimeUpDialog"));
    }

    /// <summary>
    /// The caustic projector cycles through three textures. The steps of 0.04, 0.03 and 0.035 give
    /// three different textures, and the fourth texture is the first one again.
    /// </summary>
    [Fact]
    public void CausticsStepThroughTheFrames()
    {
        Level(2);
        var material = Get<Projector>("Caustics").material;
        var first = material.GetTexture("_ShadowTex");
        Engine.Frame(0.04f);
        var second = material.GetTexture("_ShadowTex");
        Engine.Frame(0.03f);
        var third = material.GetTexture("_ShadowTex");
        Engine.Frame(0.035f);
        Assert.Equal(3, new[] { first, second, third }.Distinct().Count());
        Assert.Same(first, material.GetTexture("_ShadowTex"));
    }

    /// <summary>
    /// A hit with normal (0, 0, 1) sets the fish's shift to (0, 0, 5). Over the next 60 frames the
    /// fish moves about one unit closer to that point. In a level, a hidden fish is removed from
    /// the scene.
    /// </summary>
    [Fact]
    public void FishWanderTurnBackAndGoOutOfView()
    {
        Program.Load("MainMenu");
        Obj("Fish1").SetActive(true);
        Do("frames 30", "hit Fish1 MenuCar 0 0 1");
        Assert.Equal(new Vector3(0, 0, 5), Get<FishMovements>("Fish1").rndShift);
        float before = Vector3.Distance(Obj("Fish1").transform.position, new Vector3(0, 0, 5));
        Do("frames 60");
        Assert.InRange(before - Vector3.Distance(Obj("Fish1").transform.position, new Vector3(0, 0, 5)), 0.95f, 1.05f);
        Level(2);
        Obj("Fish1").SetActive(true);
        Do("frames 2", "hide Fish1");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "Fish1");
    }

    /// <summary>
    /// The shark moves to about z = -48 after 60 frames. About three seconds after the player
    /// passes it, the shark is deactivated and placed back at SharkStart. Rock copies are removed
    /// once hidden.
    /// </summary>
    [Fact]
    public void SharkReturnsAfterPassingAndCopiedRocksGo()
    {
        Level(2);
        Do("frames 60");
        Assert.InRange(Obj("Shark").transform.position.z, -48.1f, -47.9f);
        Do("exit Shark Player", "frames 181");
        Assert.False(Active("Shark"));
        Assert.Equal(Obj("SharkStart").transform.position, Obj("Shark").transform.position);
        Do("send GameController farwadBtnScriptDown");
        Engine.Frame(8.1f);
        Do("hide Rock(Clone)");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "Rock(Clone)");
    }

    /// <summary>
    /// Entering water plays a sound and spawns a splash at (2, 1, 3), which is gone after 181
    /// frames. The clouds follow the camera's x and z at a fixed height of 40. A road block adds
    /// one new block at z = -300, and re-entering the same trigger doesn't add another.
    /// </summary>
    [Fact]
    public void SplashCloudsAndRoad()
    {
        Level(2);
        Do("enter Water Player");
        Assert.True(Get<AudioSource>("Water").isPlaying);
        Assert.Equal(new Vector3(2, 1, 3), Obj("Splash(Clone)").transform.position);
        Do("frames 181");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "Splash(Clone)");
        Obj("FPS").transform.position = new Vector3(7, 3, -9);
        Do("frames 1");
        Assert.Equal(new Vector3(7, 40, -9), Obj("Clouds").transform.position);
        int count = RoadGenerator.roadBlockCount;
        Do("enter RoadBlock Player");
        Assert.Equal(count + 1, RoadGenerator.roadBlockCount);
        Assert.True(Vector3.Distance(new Vector3(0, 0, -300), Obj("RoadBlock(Clone)").transform.position) < 0.01f);
        Do("exit RoadBlock Player", "enter RoadBlock Player");
        Assert.Equal(count + 1, RoadGenerator.roadBlockCount);
    }

    /// <summary>
    /// Each call on the shared `Constant` instance is forwarded to the native activity in call
    /// order. `getOrder` returns false, since no answer is set for it.
    /// </summary>
    [Fact]
    public void ConstantReachesTheActivity()
    {
        Constant.GetInstance.pay(5);
        Constant.GetInstance.showTip("hi");
        Assert.False(Constant.GetInstance.getOrder());
        Assert.Equal(new[] { "pay(5)", "showTip(hi)", "getOrder()" }, AndroidJavaObject.calls);
    }
}
