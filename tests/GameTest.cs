using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program as a user does, from the splash, with its own PlayerPrefs file and
/// its own leaderboard service behind the http proxy.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly Leaderboard board = Leaderboard.Start(0);
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");

    protected GameTest()
    {
        PlayerPrefs.path = prefs;
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + board.Port);
        sharedGameData.cScore = sharedGameData.cntAds = sharedGameData.iS = sharedGameData.iA = 0;
        sharedGameData.fMute = false;
    }

    public void Dispose()
    {
        board.Stop();
        File.Delete(prefs);
        Assert.Empty(Engine.errors);
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines) Host.Run(line);
    }

    /// <summary>From the splash with a saved name to the versus menu.</summary>
    protected static void StartAtVersus()
    {
        PlayerPrefs.SetString("myName", "Tester");
        Host.Start();
        Run("wait 4.1");
        Assert.Equal("versus", Host.scene);
    }

    /// <summary>Runs frames until the condition holds, at most the given seconds.</summary>
    protected static void WaitFor(Func<bool> condition, float seconds = 30)
    {
        for (int i = 0; i < seconds * 60 && !condition(); i++) Host.Wait(Engine.FrameTime);
        Assert.True(condition());
    }

    /// <summary>The solo game in play with the board cleared, its creature at (0,3) facing right.</summary>
    protected static GameObject StartSoloOnEmptyBoard()
    {
        StartAtVersus();
        Run("click GoToSolo");
        WaitFor(() => mainGameSolo.Get() != null && mainGameSolo.Get().fPartidaActiva);
        foreach (GameObject go in Engine.Objects.Where(g => Host.Letter(g) != ' ' && g.tag != "mainPlayer"))
            UnityEngine.Object.Destroy(go);
        Run("wait 0.02");
        return Creatures("mainPlayerSolo(Clone)").Single();
    }

    protected static GameObject Place(GameObject prefab, float x, float y) =>
        UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);

    protected static GameObject[] Creatures(string name) =>
        GameObject.FindGameObjectsWithTag("mainPlayer").Where(g => g.name == name).ToArray();

    protected static GameObject Named(string name) => Engine.Objects.FirstOrDefault(g => g.name == name);

    protected static string TextOf(string name) => Named(name)?.GetComponent<Text>().text;
}
