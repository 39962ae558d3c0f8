using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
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

    protected static int Now { get { return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }

    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }

    protected void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Player.Do(command);
        }
    }

    /// <summary>Today's daily bonus counts as claimed, so its panel stays away.</summary>
    protected static void Claimed() { PlayerPrefs.SetInt("LastReward", Now); }

    /// <summary>Opens a level from the menu through the loading screen, which loads "LevelName".</summary>
    protected void Play(string level)
    {
        Claimed();
        PlayerPrefs.SetString("LevelName", level);
        Do("call MainMenu.openpanel LoadingUi", "wait 0.1");
        Assert.Equal(level, Scene);
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    protected static bool Shows(string name) { return GameObject.Find(name) != null; }

    protected static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

    protected static T Get<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.DoesNotContain("Exception", log.ToString());
    }
}
