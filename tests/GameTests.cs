/*
 * Runs the scripts end to end through Host: each test starts from reset statics and a freshly
 * loaded scene, feeds host commands, and checks the shown texts, the phase and the statics. A
 * fixture starts a Python scores server and points the http_proxy variable at it, so the game's
 * WWW requests reach that server. All tests share one server and the GameState and Main statics.
 * The leaderboard test therefore sees the scores that the earlier players within that same test
 * submitted.
 */
using System.Diagnostics;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scores server's stand-in on a free port, reached as the game's proxy.
public class ScoresServer : IDisposable
{
    /// <summary>
    /// The server's first output line is the port it listens on, and the constructor blocks on
    /// reading it.
    /// </summary>
    Process server = Process.Start(new ProcessStartInfo("python3", "scores.py 0") { RedirectStandardOutput = true, WorkingDirectory = AppContext.BaseDirectory });

    public ScoresServer()
    {
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + server.StandardOutput.ReadLine());
    }

    public void Dispose()
    {
        server.Kill();
    }
}

public class GameTests : IClassFixture<ScoresServer>
{
    public GameTests()
    {
        // xUnit makes a new instance for every test, so each test begins from reset statics and a
        // reloaded scene.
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
        // The backspace on the still empty name changes nothing. Of the 21 characters typed next,
        // the name keeps only the first 16, "Kovacs Annamaria".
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
        // Tapping 7 quits, so this first command already returns false.
        Assert.False(Host.Do("tap 7"));
    }

    [Fact]
    public void SessionGetsAnIdAndTheQuestion()
    {
        // The host steps seven frames of 0.125 s inside the loop and one after it. That is enough
        // for both session requests to come back.
        Do("wait 1");
        Assert.NotEqual(string.Empty, Main.si);
        Assert.Equal(6, GameState.q.Length);
        Assert.Contains(GameState.q[5], new[] { "1", "2", "3", "4" });
    }

    [Fact]
    public void WaitingScreenIgnoresATapBeforeTheNameOrTheSession()
    {
        Do("tap 6");
        // The session id that arrived by now is wiped, so the tap made after return finds no
        // session.
        Main.si = string.Empty;
        Do("return", "tap 6");
        Assert.Equal(1, GameState.p);
        Assert.NotNull(GameObject.Find("1"));
        Assert.Null(GameObject.Find("10"));
    }

    [Fact]
    public void WaitingScreenCountsDownAndSlidesThePanelIn()
    {
        Do("type Anna", "return", "tap 6", "wait 3");
        Assert.Equal(2, GameState.p);
        Assert.Null(GameObject.Find("1"));
        Assert.Null(GameObject.Find("5"));
        Assert.Equal("Játék\nfolyamatban", Text("9"));
        // Three seconds of waiting leave 117 of the 120 seconds.
        Assert.Equal("117", Text("10"));
        Assert.Equal(0, GameObject.Find("12").transform.position.x);
    }

    [Fact]
    public void RoundShowsTheQuestionAndThePointsFallToZero()
    {
        Do("type Anna", "return", "tap 6", "wait 3", "tap 12");
        Assert.Equal(3, GameState.p);
        for (int i = 0; i < 5; i++) { Assert.Equal(GameState.q[i], Text((12 + i).ToString())); }
        Assert.Equal("150", Text("10"));
        Do("wait 5");
        // The points start at 150 and lose one each second, so five seconds later the count is
        // 145.
        Assert.Equal("145", Text("10"));
        Do("wait 150");
        // 150 more seconds would take 145 below zero, but the count stops at 0.
        Assert.Equal("0", Text("10"));
    }

    [Fact]
    public void CountdownSlidesThePanelOutAt60AndStartsTheRoundAt0()
    {
        // With t at 61, two seconds take the countdown below 60, where the panel slides out. Sixty
        // more reach 0, where the round starts and t is back at 120.
        GameState.t = 61;
        Do("type Anna", "return", "tap 6", "wait 2");
        Assert.Equal(-5.62f, GameObject.Find("12").transform.position.x);
        Do("wait 60");
        Assert.Equal(3, GameState.p);
        Assert.Equal(120, GameState.t);
        Assert.Equal(GameState.q[0], Text("12"));
    }

    // Plays to the round, waits 2 s and taps the right slot or a wrong one.
    static void Answer(string name, bool isRight)
    {
        Do("type " + name, "return", "tap 6", "wait 3", "tap 12", "wait 2");
        int right = int.Parse(GameState.q[5]);
        // The wrong slot is the one after the right one, wrapping around. With answer 4 right
        // (slot 8), 4 % 4 + 5 gives slot 5; with answer 2 right (slot 6), it gives slot 7.
        Do("tap " + (isRight ? right + 4 : right % 4 + 5));
    }

    [Fact]
    public void RightAnswerScoresThePointsLeftAndTakesNoOtherTap()
    {
        Answer("Anna", true);
        Assert.Equal(4, GameState.p);
        // The two seconds waited before the tap took 150 down to 148.
        Assert.Equal("148", Text("10"));
        Assert.Equal("Helyes!", Text("11"));
        Assert.NotNull(GameObject.Find("3").GetComponent<ScoreSubmitButton>());
        // A wrong tap after answering leaves both the score and the verdict as they were.
        Do("tap " + (int.Parse(GameState.q[5]) % 4 + 5), "wait 2");
        Assert.Equal("148", Text("10"));
        Assert.Equal("Helyes!", Text("11"));
    }

    [Fact]
    public void WrongAnswerScoresZero()
    {
        Answer("Bela", false);
        Assert.Equal("0", Text("10"));
        Assert.Equal("Rossz válasz", Text("11"));
    }

    [Fact]
    public void LeaderboardRanksThePlayersOnceWithTheOwnRowAndTheLeader()
    {
        Answer("Anna", true);
        Do("tap 3", "wait 2");
        NewPlayer();
        Answer("Bela", false);
        Do("tap 3", "wait 2", "tap 3", "wait 2");
        // The leaderboard's texts are the objects tagged e, taken in scene order.
        string[] shown = GameObject.scene.Where(g => g.tag == "e").Select(Host.Text).Where(t => t != null).ToArray();
        // Bela's board shows the header, both ranked rows, Bela's own row again, and the leader's
        // name. It shows them once, although tap 3 came twice.
        Assert.Equal(new[] { "Ranglista", "1", "Anna", "148", "2", "Bela", "0", "2", "Bela", "0", "Anna" }, shown);
        // A request that fails, here for a session the server does not know, shows no ranking.
        NewPlayer();
        Answer("Cili", true);
        Main.si = "0";
        Do("tap 3", "wait 2");
        Assert.DoesNotContain(GameObject.scene, g => g.tag == "e");
    }
}
