/*
 * Checks green and red bugs on a cleared solo board: bricks and walls keep wandering bugs inside a
 * pen, a bug moving onto a poop removes it, and a red bug puts a flame in front of itself. Each
 * test builds its scene with StartSoloOnEmptyBoard and Place, lets time pass through Run or
 * WaitFor, and asserts on positions, tags and object names.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BugTests : GameTest
{
    [Fact]
    public void BugsPennedByBricksAndWallsWanderAndTurnAtThemStayingInside()
    {
        StartSoloOnEmptyBoard();
        // The bricks run from (7,0) up to (7,2) and then along y = 2 to x = 10, closing a pen of
        // cells x 8 to 10 and y 0 to 1 with the board's edges; the bounds checked below are that
        // pen with half a cell of slack.
        foreach (var (x, y) in new[] { (7, 0), (7, 1), (7, 2), (8, 2), (9, 2), (10, 2) })
            Place(Prefabs.brick, x, y);
        GameObject[] bugs = { Place(Prefabs.bugGreen, 8, 0), Place(Prefabs.bugGreen, 10, 1) };
        // The start position is taken only after 5.1 seconds, and the loop then samples every 0.5
        // seconds, for 60 seconds in all.
        Run("wait 5.1");
        Vector3 start = bugs[0].transform.position;
        for (int i = 0; i < 120; i++)
        {
            Run("wait 0.5");
            foreach (GameObject bug in bugs)
            {
                Assert.InRange(bug.transform.position.x, 7.5f, 10.5f);
                Assert.InRange(bug.transform.position.y, -0.5f, 1.5f);
            }
        }
        // The first bug must have left its starting spot, so staying inside the pen is not passed
        // by a bug that never moves.
        Assert.NotEqual(start, bugs[0].transform.position);
    }

    [Fact]
    public void ABugEatsAPoopOnItsWay()
    {
        StartSoloOnEmptyBoard();
        GameObject bug = Place(Prefabs.bugGreen, 5, 3);
        // The poop overlaps the bug's cell, 0.4 units to its right, so 0.1 seconds is enough for
        // it to go and leave a splat while the bug stays at (5,3).
        Place(Prefabs.poop, 5.4f, 3);
        Run("wait 0.1");
        Assert.Empty(GameObject.FindGameObjectsWithTag("poop"));
        Assert.Contains(Engine.Objects, g => g.name == "splat(Clone)");
        Assert.Equal(new Vector3(5, 3, 0), bug.transform.position);
    }

    [Fact]
    public void ARedBugBreathesAFlameAheadOfIt()
    {
        StartSoloOnEmptyBoard();
        GameObject bug = Place(Prefabs.bugRed, 5, 3);
        // Up to 12 seconds are allowed; the flame must be one unit along the bug's right axis, be
        // flagged as a bug's flame, and the bug must carry fire particles as a child.
        WaitFor(() => Named("flame(Clone)") != null, 12);
        flame fire = Named("flame(Clone)").GetComponent<flame>();
        Assert.True(fire.isBug);
        Assert.Equal(bug.transform.position + bug.transform.right, fire.transform.position);
        Assert.NotNull(bug.transform.Find("fireParticles(Clone)"));
    }
}
