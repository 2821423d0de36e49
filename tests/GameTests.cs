using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    public GameTests()
    {
        NewPlayer();
    }

    // A new run of the start: the statics as a fresh process has them, and the scene loaded.
    static void NewPlayer()
    {
        GameState.p = 0;
        GameState.t = 120;
        GameState.q = null;
        Main.si = Main.pnt = string.Empty;
        Application.isQuit = false;
        Host.Load();
    }

    static void Do(params string[] commands)
    {
        foreach (string c in commands) { Host.Do(c); }
    }

    static string Text(string name)
    {
        return Host.Text(GameObject.Find(name));
    }

    [Fact]
    public void NameEntryTypesBacksUpCutsAt16AndEndsOnReturn()
    {
        Do("type \\b", "type Kovacs Annamaria Bela");
        Assert.Equal("Kovacs Annamaria", Main.pnt);
        Assert.Equal("Kovacs Annamaria", Text("-2"));
        Do("type \\b");
        Assert.Equal("Kovacs Annamari", Text("-2"));
        Do("return");
        Assert.Equal(1, GameState.p);
        Assert.Null(GameObject.Find("0"));
        Assert.Null(GameObject.Find("-1"));
        Assert.Null(GameObject.Find("-2"));
    }

    [Fact]
    public void QuitEndsTheHost()
    {
        Assert.False(Host.Do("tap 7"));
    }
}
