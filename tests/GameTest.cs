using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the player afresh, with empty PlayerPrefs, and reads what it printed. A test
/// fails where the game logged an exception.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(log);
        GameManager.tutorial = 0;
        GameManager.hint = false;
        MyAdsManager.Rewardcase = 0;
        Player.Start(null);
    }

    protected void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Player.Do(command);
        }
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    protected static bool Shows(string name) { return GameObject.Find(name) != null; }

    protected static T Get<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.DoesNotContain("Exception", log.ToString());
    }
}
