/*
 * Plays whole matches through the menus: the two-player versus match, the solo game from its first
 * win to its loss, and the first story level from the map. Each test clicks through from the
 * versus menu and waits for the game's fPartidaActiva flag, then moves creatures directly or with
 * taps and swipes and checks labels, scores, saved PlayerPrefs, the scene name and Time.timeScale.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MatchTests : GameTest
{
    static GameObject StartVersusMatch()
    {
        StartAtVersus();
        Run("click InitGame");
        WaitFor(() => mainGameVersus.Get().fPartidaActiva);
        return Creatures("mainPlayerVs1(Clone)").Single();
    }

    [Fact]
    public void VersusMatchEndsWithTheWinnerScoredBackAtTheMenuAndAnAdOnTheFifthRound()
    {
        // GameTest resets cntAds to 0, so it is set to 4 here to make this match the fifth; the ad
        // count read next is compared once the match has returned to the menu.
        sharedGameData.cntAds = 4;
        int ads = Advertisement.shown;
        StartVersusMatch();
        Assert.Equal(2, Engine.Objects.Count(g => g.tag == "mainPlayer"));
        // The board is symmetric through its middle.
        foreach (GameObject go in Engine.Objects.Where(g => "BHPOC".Contains(Host.Letter(g))))
            Assert.Contains(Engine.Objects, o => Host.Letter(o) == Host.Letter(go) && o.transform.position == new Vector3(10, 6, 0) - go.transform.position);

        // A swipe on the right half steers player 2 alone.
        Run("swipe 900 300 800 300");
        Assert.Equal(new Vector3(9, 3, 0), Creatures("mainPlayerVs2(Clone)").Single().transform.position);
        Assert.Equal(new Vector3(0, 3, 0), Creatures("mainPlayerVs1(Clone)").Single().transform.position);

        // Player 2 is moved next to player 1 at (1,3), so the tap on the left half, which is
        // player 1's, bites it; four seconds later player 2 is gone, only the player 1 wins label
        // is visible and a firework is up.
        Creatures("mainPlayerVs2(Clone)").Single().transform.position = new Vector3(1, 3, 0);
        Assert.Equal(0f, Named("p1wins-label").GetComponent<CanvasGroup>().alpha);
        Run("tap 100 300", "wait 4");
        Assert.Empty(Creatures("mainPlayerVs2(Clone)"));
        Assert.Equal(1f, Named("p1wins-label").GetComponent<CanvasGroup>().alpha);
        Assert.Equal(0f, Named("p2wins-label").GetComponent<CanvasGroup>().alpha);
        Assert.Equal(0f, Named("draw-label").GetComponent<CanvasGroup>().alpha);
        Assert.Contains(Engine.Objects, g => g.name == "firework(Clone)");

        // Nine more seconds bring the match back to the menu: scores 1 to 0, both creatures
        // cleared, the menu canvas fully visible and exactly one more ad shown.
        Run("wait 9");
        Assert.Equal("1", TextOf("p1ScoreText"));
        Assert.Equal("0", TextOf("p2ScoreText"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("mainPlayer"));
        Assert.Equal(1f, Named("menuMobile").GetComponent<CanvasGroup>().alpha);
        Assert.Equal(ads + 1, Advertisement.shown);
    }

    [Fact]
    public void TwoCreaturesBitingEachOtherAtOnceDrawAndBothScore()
    {
        StartVersusMatch();
        Run("swipe 900 300 800 300");
        Creatures("mainPlayerVs2(Clone)").Single().transform.position = new Vector3(1, 3, 0);
        // The tap command carries two points, one on each half, so both players bite together;
        // player 2 faces player 1 after its leftward swipe, and the draw gives each of them a
        // point.
        Run("tap 100 300 900 300", "wait 4");
        Assert.Empty(GameObject.FindGameObjectsWithTag("mainPlayer"));
        Assert.Equal(1f, Named("draw-label").GetComponent<CanvasGroup>().alpha);
        Assert.Equal(0f, Named("p1wins-label").GetComponent<CanvasGroup>().alpha);

        Run("wait 5");
        Assert.Equal("1", TextOf("p1ScoreText"));
        Assert.Equal("1", TextOf("p2ScoreText"));
    }

    [Fact]
    public void SoloLevelOneWonScoresWithComboThenTheLastHeartLostToAForkOfTheWaveEndsAtTheSoloMenu()
    {
        StartAtVersus();
        Run("click GoToSolo");
        WaitFor(() => mainGameSolo.Get() != null && mainGameSolo.Get().fPartidaActiva);
        // The first solo board has a single bug, and the creature is put one cell to its left so
        // that the tap's bite reaches it.
        GameObject bug = GameObject.FindGameObjectsWithTag("bug").Single();
        GameObject creature = Creatures("mainPlayerSolo(Clone)").Single();
        creature.transform.position = bug.transform.position - Vector3.right;

        // That one kill scores 1, shows the +2 combo and, within 1.1 seconds, moves the game to
        // level 2.
        Run("tap 640 360", "wait 1.1");
        Assert.Equal("1", TextOf("score"));
        Assert.Equal("+2", TextOf("multiplicatorText1"));
        Assert.Equal("Lv : 2", TextOf("level"));

        WaitFor(() => Named("fork(Clone)") != null, 8);
        Transform fork = Named("fork(Clone)").transform;
        // The fork's up vector gives its direction: if it runs along x, the creature is put in the
        // fork's row at x = 5, otherwise in its column at y = 3, so the fork crosses it within 1.5
        // seconds and takes the last heart.
        creature.transform.position = System.Math.Abs(fork.up.x) > 0.5f ? new Vector3(5, fork.position.y, 0) : new Vector3(fork.position.x, 3, 0);
        Run("wait 1.5");
        Assert.Empty(Creatures("mainPlayerSolo(Clone)"));
        // The lost game stops the wave: no next board is built over the lost screen.
        WaitFor(() => Host.scene == "soloMenu" || TextOf("infoCaptionText") == "Eat the bugs!!!", 10);
        // Waiting for either outcome lets the test fail as soon as a new wave's caption appears
        // instead of the menu.
        Assert.Equal("soloMenu", Host.scene);
        Run("wait 0.1");
        // The solo menu shows the lost game's score, 1, and stores it as the best under hScore.
        Assert.Equal("1", TextOf("currentScoreText"));
        Assert.Equal(1, PlayerPrefs.GetInt("hScore"));
    }

    [Fact]
    public void SoloCreatureBurnedAndTheLastBugBurnedJustAfterEndAtTheSoloMenuWithNoWave()
    {
        StartAtVersus();
        Run("click GoToSolo");
        WaitFor(() => mainGameSolo.Get() != null && mainGameSolo.Get().fPartidaActiva);
        Vector3 at = Creatures("mainPlayerSolo(Clone)").Single().transform.position;
        // A bug's flame on the creature's cell kills it; an ordinary flame then kills the board's
        // only bug just after.
        Place(Prefabs.flame, at.x, at.y).GetComponent<flame>().isBug = true;
        Run("wait 0.1");
        Vector3 bug = GameObject.FindGameObjectsWithTag("bug").Single().transform.position;
        Place(Prefabs.flame, bug.x, bug.y);
        // Three seconds later neither the level 2 text nor the next wave's caption may show, and
        // the solo menu must follow within 8 seconds.
        Run("wait 3");
        Assert.NotEqual("Lv : 2", TextOf("level"));
        Assert.NotEqual("Look for refuge!!!", TextOf("infoCaptionText"));
        WaitFor(() => Host.scene == "soloMenu", 8);
    }

    [Fact]
    public void StoryLevelOneBuildsItsBoardAndAWinUnlocksTheBlanketAndLevelTwo()
    {
        StartAtVersus();
        // The level 2 command comes before level 2 is unlocked, so the scene stays map1; level 1
        // then opens the level scene.
        Run("click GoToMap", "wait 2.1", "level 2");
        Assert.Equal("map1", Host.scene);
        Run("level 1", "wait 0.1");
        Assert.Equal("level", Host.scene);
        Assert.Contains("fadeInPlayersUI", Named("cutScene-label").GetComponent<Animation>().played);
        WaitFor(() => mainGameLevel.Get().fPartidaActiva);
        // Host.Board gives the board as 7 rows of 11 letters, one per cell; player 1 starts at the
        // left end of the middle row and the level's bugs are at the right edge.
        Assert.Equal(new[] { "....BBO....", "....BBB....", "....BBB...g", "1...BBB...g", "....BBB...g", "....BBB....", "....OBB...." }, Host.Board());

        Creatures("mainPlayerLevel(Clone)").Single().transform.position = new Vector3(9, 3, 0);
        // From (9,3) the creature bites toward x = 10 at y = 3, steps down and turns right to bite
        // at y = 2, then steps up twice and turns right to bite at y = 4.
        Run("tap 600 300", "swipe 600 300 600 200", "swipe 600 300 700 300", "tap 600 300",
            "swipe 600 300 600 400", "swipe 600 300 600 400", "swipe 600 300 700 300", "tap 600 300", "wait 1");
        Assert.Empty(GameObject.FindGameObjectsWithTag("bug"));
        Assert.Equal(1, PlayerPrefs.GetInt("blanket1"));
        Assert.Equal(1, PlayerPrefs.GetInt("blanketCount"));
        Assert.Equal(1, PlayerPrefs.GetInt("Lv2unlocked"));
        // Twelve more seconds let the win end and return to the map, where the level 2 command,
        // refused before the win, now opens level 2.
        Run("wait 12", "level 2");
        Assert.Equal("level", Host.scene);
        Assert.Equal(2, mainGameLevel.Get().currentLevel);
    }

    [Fact]
    public void StoryCreatureBurnedRestoresFullSpeedInHalfASecondAndBugsBurnedJustAfterDoNotWinTheLevel()
    {
        StartAtVersus();
        Run("click GoToMap", "wait 2.1", "level 1");
        WaitFor(() => mainGameLevel.Get().fPartidaActiva);
        Vector3 at = Creatures("mainPlayerLevel(Clone)").Single().transform.position;
        // A bug's flame on the creature's cell halves Time.timeScale, and it is back to 1 half a
        // second later; meanwhile an ordinary flame is put on every bug.
        Place(Prefabs.flame, at.x, at.y).GetComponent<flame>().isBug = true;
        Run("wait 0.1");
        Assert.Equal(0.5f, Time.timeScale);
        foreach (GameObject bug in GameObject.FindGameObjectsWithTag("bug"))
            Place(Prefabs.flame, bug.transform.position.x, bug.transform.position.y);
        Run("wait 0.5");
        Assert.Equal(1f, Time.timeScale);

        // Eight seconds on, the game has gone back to map1 without unlocking level 2 or setting
        // blanket1, so bugs burned after the creature's death win nothing.
        Run("wait 8");
        Assert.Empty(GameObject.FindGameObjectsWithTag("bug"));
        Assert.Equal("map1", Host.scene);
        Assert.Equal(0, PlayerPrefs.GetInt("Lv2unlocked"));
        Assert.Equal(0, PlayerPrefs.GetInt("blanket1"));
    }

    [Fact]
    public void TheFifthBiteBreaksABrickAndUnlocksItsSkin()
    {
        GameObject creature = StartVersusMatch();
        // The first brick found is used, and its skinID is the PlayerPrefs key expected to become
        // 1; player 1 is put one cell to its left so that each left-half tap bites it.
        GameObject brick = GameObject.FindGameObjectsWithTag("brick").First();
        string skin = brick.GetComponent<brick>().skinID;
        creature.transform.position = brick.transform.position - Vector3.right;

        Run("tap 100 300", "tap 100 300", "tap 100 300", "tap 100 300");
        Assert.True(brick != null);
        Run("tap 100 300");
        Assert.True(brick == null);
        Assert.Equal(1, PlayerPrefs.GetInt(skin));
        Assert.Equal("New skin unlocked!", TextOf("infoCaptionText"));
    }
}
