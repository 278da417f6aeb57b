/*
 * Tests the solo menu's exchange with the leaderboard service that GameTest starts behind the HTTP
 * proxy. OpenSoloMenuWithScore sets the shared score before the menu loads, so the menu sends it
 * as the player's result, and the tests then read the rank, name and score texts the menu fills
 * from the service's answers.
 */
using System.Net.Http;
using UnityEngine;
using Xunit;

public class LeaderboardTests : GameTest
{
    static void OpenSoloMenuWithScore(int score)
    {
        sharedGameData.cScore = score;
        StartAtVersus();
        Run("click GoToSoloMenu", "wait 2.1", "wait 0.1");
        Assert.Equal("soloMenu", Host.scene);
    }

    [Fact]
    public void ANewBestReachesTheBoardWhoseListAndRankShowIt()
    {
        OpenSoloMenuWithScore(7);
        Assert.Equal(7, PlayerPrefs.GetInt("hScore"));
        Assert.Equal("1\n", TextOf("rankListText"));
        Assert.Equal("Tester\n", TextOf("nameListText"));
        Assert.Equal("7\n", TextOf("killsListText"));
        Assert.Equal("My Global Rank:1", TextOf("rankText"));
    }

    [Fact]
    public void AnotherPlayersEntryUnderTheSameNameGetsMyNameANumber()
    {
        using (HttpClient client = new HttpClient())
            Assert.Equal("OK", client.GetStringAsync("http://dreamlo.com/lb/DREAMLO_PRIVATE_CODE/add/Tester/50/0/someoneElse").Result);
        OpenSoloMenuWithScore(7);
        string renamed = PlayerPrefs.GetString("myName");
        Assert.Matches("^Tester[0-9]+$", renamed);
        Assert.Equal(renamed, TextOf("inputText"));
        Assert.Equal("Tester\n" + renamed + "\n", TextOf("nameListText"));
        Assert.Equal("My Global Rank:2", TextOf("rankText"));
    }

    [Fact]
    public void AShortNameIsRefusedAndADownServiceIsSaid()
    {
        OpenSoloMenuWithScore(0);
        Run("type abcd", "click SendNewNameToBoard");
        Assert.Equal("Name to short :(", TextOf("nameListText"));
        Assert.Equal("Tester", PlayerPrefs.GetString("myName"));

        // With the service stopped, the RankGo click can't reach it and the menu says the score
        // couldn't be sent.
        board.Stop();
        Run("click RankGo");
        Assert.StartsWith("We couldn't send your score", TextOf("nameListText"));
    }
}
