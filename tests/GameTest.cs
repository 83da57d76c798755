using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, as in Unity.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with no saved prefs, time running and no input held, then drives the game
/// through the host's commands.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        GlobalVariables.reset();
        GlobalVariables.coveredStation = 0;
        AndroidJavaObject.calls.Clear();
        AndroidJavaObject.answers.Clear();
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands) Program.Execute(command);
    }

    /// <summary>Loads Level N as picking it would, with the tutorial panel closed so that time runs.</summary>
    protected static void Level(int n)
    {
        PlayerPrefs.SetInt("level", n);
        Program.Load("Level " + n);
        Do("send Player showTeach 3");
    }

    /// <summary>Stops at the station three seconds and more, then leaves.</summary>
    protected static void Stop(string plank) => Do("enter " + plank + " Player", "frames 190", "exit " + plank + " Player");

    protected static GameObject Obj(string name) => Engine.Find(name);

    protected static T Get<T>(string name) => Engine.Find(name).GetComponent<T>();

    protected static bool Active(string name) => Engine.Find(name).activeSelf;

    protected static string TextOf(string name) => Get<Text>(name).text;

    protected static string Printed(Action action)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }
}
