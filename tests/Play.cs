using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the host afresh, with no saved prefs, and reads what it prints.</summary>
public abstract class Play : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Play()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Restart();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.DoesNotContain("exception:", Printed);
    }

    /// <summary>A new start of the player; the game's statics outlive it, as in one process, so they start over here.</summary>
    protected static void Restart()
    {
        LevelManager.isScreen = LevelManager.isButtonPressed = false;
        RugbyKick.level = 1;
        UnityEngine.Random.InitState(7);
        Host.Start();
    }

    protected string Printed { get { return output.ToString(); } }
    protected int Mark { get { return output.GetStringBuilder().Length; } }
    protected string Since(int mark) { return Printed.Substring(mark); }

    protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    protected static bool Active(string name) { return GameObject.Find(name); }
    protected static int Count(string name) { return SceneManager.GetActiveScene().GetRootGameObjects().Count(g => g.name == name && g.activeSelf); }
}
