/*
 * Each test sets prefs or loads a scene, drives the game through host commands, direct sends or
 * Engine.Frame, and then checks texts, active objects, buttons, prefs, time scale, positions or
 * the calls recorded on AndroidJavaObject. Every test starts from the cleared state that the
 * GameTest constructor sets up.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    [Theory]
    [InlineData(1, 1, "3:19")]
    [InlineData(2, 2, "1:59")]
    [InlineData(3, 3, "2:29")]
    [InlineData(4, 4, "3:19")]
    [InlineData(5, 4, "2:59")]
    [InlineData(6, 6, "3:59")]
    [InlineData(7, 8, "4:59")]
    [InlineData(8, 12, "8:19")]
    [InlineData(9, 14, "7:29")]
    public void EachLevelHasItsStationTargetAndTime(int level, int target, string time)
    {
        // The level is loaded directly rather than through Level, so the tutorial panel is never
        // closed; the test reads only the texts that are set at load.
        PlayerPrefs.SetInt("level", level);
        Program.Load("Level " + level);
        Assert.Equal("剩余车站:0/" + target, TextOf("TargetStations"));
        Assert.Equal(time, TextOf("CountDown"));
    }

    [Fact]
    public void LeavingBeforeThreeSecondsSkipsTheStation()
    {
        Level(2);
        // Sixty frames is well short of the 190 that Stop uses to stay past three seconds, so no
        // station is counted and the first plank stays the target.
        Do("enter destinationPlank1 Player", "frames 60", "exit destinationPlank1 Player");
        Assert.Equal("", TextOf("CoveredStations"));
        Assert.Equal(0, GlobalVariables.coveredStation);
        Assert.True(Active("NextStation"));
        Assert.False(Get<Button>("DoorButton").interactable);
        Assert.True(Active("destinationPlank2"));
    }

    [Fact]
    public void OnLevelOneTheFirstStopPausesForTheGuide()
    {
        Level(1);
        // The car is moved before the first frame runs, and then enters the first plank.
        Obj("Player").transform.position = new Vector3(0, 0, -100);
        Do("frames 1", "enter destinationPlank1 Player");
        Assert.True(Active("Guide1"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ClearingLevelNineKeepsLevelNine()
    {
        Level(9);
        // Level 9 targets 14 stations, so with 13 already covered, this single stop completes the
        // level.
        GlobalVariables.coveredStation = 13;
        Stop("destinationPlank1");
        Assert.True(Active("CompletedDialog"));
        Assert.Equal(9, PlayerPrefs.GetInt("level"));
        Assert.Equal(0, PlayerPrefs.GetInt("level9Cleared"));
    }

    [Fact]
    public void CountdownBelowAMinuteThenFailureWithoutReward()
    {
        Level(2);
        // Level 2 starts at 1:59, which is 119. Advancing 70 leaves 49, shown as "00:49"; the next
        // 50 run past zero.
        Engine.Frame(70);
        Assert.Equal("00:49", TextOf("CountDown"));
        Engine.Frame(50);
        Assert.Equal("", TextOf("CountDown"));
        Assert.True(Active("FailedDialog"));
        Assert.False(Active("RewardDialog"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("changeState(3)", AndroidJavaObject.calls);
    }

    [Fact]
    public void VideoRewardUnlocksOnlyTheFirstLockedLevel()
    {
        // Level 2 is the first level not cleared, while level 3 already is, so the reward should
        // land on level 2 alone and leave level 4 locked.
        PlayerPrefs.SetInt("level1Cleared", 1);
        PlayerPrefs.SetInt("level3Cleared", 1);
        Program.Load("LevelSelection");
        Do("send LevelSelection getReward");
        Assert.Equal(1, PlayerPrefs.GetInt("level2Cleared"));
        Assert.Equal(0, PlayerPrefs.GetInt("level4Cleared"));
        Assert.True(Get<Button>("btn3").interactable);
        Assert.False(Get<Button>("btn5").interactable);
    }

    [Fact]
    public void TheSteeringWheelStopsAtHalfATurn()
    {
        // Controller 2 selects the steering controls, the same setting the third-truck test relies
        // on.
        PlayerPrefs.SetInt("Controller", 2);
        Level(2);
        Do("touch 1 307 600 Began", "touch 1 500 380 Moved", "touch 1 308 100 Moved");
        Assert.Equal(-180f, SteeringControllerScript.steeringWheelsteerAngle, 0.5f);
        Do("touch 1 100 380 Moved");
        Assert.Equal(-180f, SteeringControllerScript.steeringWheelsteerAngle);
    }

    [Fact]
    public void TheBrakeEngagesAboveNineTenthsAndReleasesBelowAHalf()
    {
        Level(2);
        // At 0.3 the brake stays off, and at 0.95 it engages. With the brake on, the race slider's
        // 0.5 does not move the car, and 0.7 keeps it on. Only 0.4 releases it, and the car then
        // moves back past -4.
        Do("send Player BrakeSliderChange 0.3", "send Player BrakeSliderChange 0.95", "set RaceSlider 0.5", "send Player ChangeSliders", "frames 30");
        Assert.Equal(0f, Obj("Player").transform.position.z);
        Do("send Player BrakeSliderChange 0.7", "send Player ChangeSliders", "frames 30");
        Assert.Equal(0f, Obj("Player").transform.position.z);
        Do("send Player BrakeSliderChange 0.4", "send Player ChangeSliders", "frames 30");
        Assert.True(Obj("Player").transform.position.z < -4);
    }

    [Fact]
    public void TheCarStaysBetweenTheFloorAndTheTop()
    {
        Level(2);
        Do("send GameController upBtnScriptDown", "frames 400");
        Assert.InRange(Obj("Player").transform.position.y, 46.85f, 47.15f);
        Do("send GameController upBtnScriptUp", "send GameController downBtnScriptDown", "frames 800");
        Assert.InRange(Obj("Player").transform.position.y, -0.48f, -0.32f);
    }

    [Fact]
    public void SceneryIsCopiedBehindWhenReversingAndNotAtRest()
    {
        Level(2);
        // While the car stands still, no "(Clone)" copies appear. Reversing then copies the rock
        // behind the car, at z -60.
        Engine.Frame(8.1f);
        Assert.DoesNotContain(Engine.Objects, o => o.name.EndsWith("(Clone)"));
        Do("send GameController backBtnScriptDown");
        Engine.Frame(12);
        Assert.Equal(new Vector3(0, 3, -60), Obj("Rock(Clone)").transform.position);
    }

    [Fact]
    public void TheThirdTruckTakesItsOwnControls()
    {
        // Picking the third truck leaves Player inactive and activates Truck3 with its own
        // steering controls.
        PlayerPrefs.SetInt("truckNumber", 3);
        PlayerPrefs.SetInt("Controller", 2);
        Level(2);
        Assert.False(Active("Player"));
        Assert.True(Active("Truck3"));
        Assert.True(Active("SteeringControls"));
    }
}
