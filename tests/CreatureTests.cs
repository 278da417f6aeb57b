/*
 * Drives the solo creature on a cleared board with taps and swipes and checks what it meets: blue
 * bugs, hearts, bricks, bombs, flames, chilies and forks. The creature starts at (0,3) facing
 * right, so a tap at 640,360 bites the cell (1,3), where most tests place the object under test.
 * Outcomes are read back from tags, names, positions and the score text.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CreatureTests : GameTest
{
    [Fact]
    public void BitesTakeABlueBugsFiveLivesAndItsDeathScores()
    {
        StartSoloOnEmptyBoard();
        GameObject bug = Place(Prefabs.bugBlue, 1, 3);
        // Comparing a GameObject with null checks whether it has been destroyed, as Unity's
        // equality does; four bites leave the blue bug alive and the fifth removes it, and its
        // death scores 1.
        Run("wait 0.1", "tap 640 360", "tap 640 360", "tap 640 360", "tap 640 360");
        Assert.True(bug != null);
        Run("tap 640 360");
        Assert.True(bug == null);
        Assert.Equal("1", TextOf("score"));
    }

    [Fact]
    public void EatingAHeartAddsACreatureOfTheSameNameAndLightsAHeart()
    {
        StartSoloOnEmptyBoard();
        Place(Prefabs.heart, 1, 3);
        Run("tap 640 360");
        // Eating the heart at (1,3) adds a second creature with the same name on that cell, and
        // player 1's second heart icon switches to its activated sprite.
        GameObject[] creatures = Creatures("mainPlayerSolo(Clone)");
        Assert.Equal(2, creatures.Length);
        Assert.Contains(creatures, c => c.transform.position == new Vector3(1, 3, 0));
        Assert.Equal("heart-small-activated", Named("p1heart2").GetComponent<Image>().sprite.name);
        Assert.Empty(GameObject.FindGameObjectsWithTag("heart"));
    }

    [Fact]
    public void AStepTurnsAndMovesButNotIntoABrick()
    {
        GameObject creature = StartSoloOnEmptyBoard();
        Place(Prefabs.brick, 1, 3);
        // Each swipe is a start and an end screen point: the rightward swipe faces the brick at
        // (1,3), so the creature only turns and stays at (0,3); the upward one moves it to (0,4)
        // with its boca child one cell ahead at (0,5); the leftward one leaves it at (0,4), on the
        // board's left edge.
        Run("swipe 600 300 700 300");
        Assert.Equal(new Vector3(0, 3, 0), creature.transform.position);
        Run("swipe 600 300 600 400");
        Assert.Equal(new Vector3(0, 4, 0), creature.transform.position);
        Assert.Equal(new Vector3(0, 5, 0), creature.transform.Find("boca").position);
        Run("swipe 600 300 500 300");
        Assert.Equal(new Vector3(0, 4, 0), creature.transform.position);
    }

    [Fact]
    public void APoopDroppedOnABombDetonatesIt()
    {
        GameObject creature = StartSoloOnEmptyBoard();
        creature.transform.position = new Vector3(2, 3, 0);
        GameObject bomb = Place(Prefabs.bomb, 1, 3);
        // The bomb is one cell behind the creature, which still faces right after being moved to
        // (2,3); the poop dropped by the click lands on the bomb, and both the bomb and the poop
        // are gone while an explosion appears.
        Run("wait 5", "click DoPoopOnAllPikunikus1", "wait 0.1");
        Assert.True(bomb == null);
        Assert.Empty(GameObject.FindGameObjectsWithTag("poop"));
        Assert.Contains(Engine.Objects, g => g.name == "explosion(Clone)");
    }

    [Fact]
    public void ABugsFlameSparesAnInvincibleCreatureAndKillsAnother()
    {
        GameObject creature = StartSoloOnEmptyBoard();
        // The flame is put on the creature's own cell and flagged as a bug's flame; invincible
        // lets the creature survive it, and after a second of waiting a second such flame on the
        // same cell kills it and leaves a puff.
        creature.GetComponent<mainPlayer>().invincible = true;
        Place(Prefabs.flame, 0, 3).GetComponent<flame>().isBug = true;
        Run("wait 0.1");
        Assert.True(creature != null);

        creature.GetComponent<mainPlayer>().invincible = false;
        Run("wait 1");
        Place(Prefabs.flame, 0, 3).GetComponent<flame>().isBug = true;
        Run("wait 0.1");
        Assert.True(creature == null);
        Assert.Contains(Engine.Objects, g => g.name == "puff(Clone)");
    }

    [Fact]
    public void AnEatenChiliIsBreathedOutAsAFlameThatKillsABug()
    {
        StartSoloOnEmptyBoard();
        Place(Prefabs.chili, 1, 3);
        // Eating the chili at (1,3) removes it; a green bug placed on that cell afterwards dies
        // within 0.1 seconds, which scores 1.
        Run("tap 640 360");
        Assert.Empty(GameObject.FindGameObjectsWithTag("chili"));
        GameObject bug = Place(Prefabs.bugGreen, 1, 3);
        Run("wait 0.1");
        Assert.True(bug == null);
        Assert.Equal("1", TextOf("score"));
    }

    [Fact]
    public void AForkCrossesTheBoardKillingTheCreatureInItsRowAndGoes()
    {
        GameObject creature = StartSoloOnEmptyBoard();
        // The fork starts at x = -8 in the creature's row y = 3, turned -90 degrees about z;
        // within a second the creature at (0,3) is dead, and 2.5 seconds later the fork has been
        // destroyed.
        GameObject fork = UnityEngine.Object.Instantiate(Prefabs.fork, new Vector3(-8, 3, 1), Quaternion.Euler(0, 0, -90));
        Run("wait 1");
        Assert.True(creature == null);
        Run("wait 2.5");
        Assert.True(fork == null);
    }
}
