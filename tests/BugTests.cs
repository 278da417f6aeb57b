using System.Linq;
using UnityEngine;
using Xunit;

public class BugTests : GameTest
{
    [Fact]
    public void ABugWandersAndTurnsAtTheWallsStayingOnTheBoard()
    {
        StartSoloOnEmptyBoard();
        GameObject bug = Place(Prefabs.bugGreen, 10, 3);
        Run("wait 5.1");
        Vector3 start = bug.transform.position;
        for (int i = 0; i < 8; i++)
        {
            Run("wait 1");
            Vector3 p = bug.transform.position;
            Assert.InRange(p.x, -0.5f, 10.5f);
            Assert.InRange(p.y, -0.5f, 6.5f);
        }
        Assert.NotEqual(start, bug.transform.position);
    }

    [Fact]
    public void ABugEatsAPoopOnItsWay()
    {
        StartSoloOnEmptyBoard();
        GameObject bug = Place(Prefabs.bugGreen, 5, 3);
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
        WaitFor(() => Named("flame(Clone)") != null, 12);
        flame fire = Named("flame(Clone)").GetComponent<flame>();
        Assert.True(fire.isBug);
        Assert.Equal(bug.transform.position + bug.transform.right, fire.transform.position);
        Assert.NotNull(bug.transform.Find("fireParticles(Clone)"));
    }
}
