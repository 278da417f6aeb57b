/*
 * Checks effect components one at a time on objects built in code while the versus menu runs: the
 * firework, the two particle attractors, the candy, the rotation and the minimap camera. Each test
 * adds the component, lets time pass through wait commands, and reads back positions, particles,
 * played animations or whether the object was destroyed.
 */
using UnityEngine;
using Xunit;

public class SmallPartsTests : GameTest
{
    [Fact]
    public void AFireworkRisesAndExplodesAfterTwoSecondsAndTheExplosionGoesThreeLater()
    {
        StartAtVersus();
        GameObject ball = Place(Prefabs.firework, 0, 0);
        // After 2.05 seconds the firework is destroyed and its explosion sits between 7.9 and 12.1
        // units up; it lasts less than three more seconds.
        Run("wait 2.05");
        Assert.True(ball == null);
        GameObject explosion = Named("fireworkExplosion(Clone)");
        Assert.InRange(explosion.transform.position.y, 7.9f, 12.1f);
        Run("wait 3");
        Assert.True(explosion == null);
    }

    [Fact]
    public void AFullSelfAttractingParticleSystemBendsItsLastParticleTowardTheFirst()
    {
        StartAtVersus();
        // Adding particleAttractorSelf gives the object a ParticleSystem; with maxParticles 3 the
        // three particles set below fill it.
        ParticleSystem ps = new GameObject("particles").AddComponent<particleAttractorSelf>().GetComponent<ParticleSystem>();
        ParticleSystem.MainModule main = ps.main;
        main.maxParticles = 3;
        Vector3 first = new Vector3(4, 0, 0), last = new Vector3(0, 4, 0);
        ps.SetParticles(new[] { new ParticleSystem.Particle { position = first }, new ParticleSystem.Particle { position = new Vector3(0, 0, 4) }, new ParticleSystem.Particle { position = last } }, 3);
        Run("wait 0.05");
        ParticleSystem.Particle[] now = new ParticleSystem.Particle[3];
        Assert.Equal(3, ps.GetParticles(now));
        // The last particle starts at (0,4,0), about 5.66 from the first at (4,0,0), and must be
        // closer to it after 0.05 seconds.
        Assert.True((now[2].position - first).magnitude < (last - first).magnitude);
    }

    [Fact]
    public void ACandyFadesAfterSevenSecondsAndIsGoneAfterEight()
    {
        StartAtVersus();
        GameObject go = new GameObject("candy");
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<candy>();
        // Seven seconds after the candy is added its fadeOut animation has played, and within the
        // next second it is destroyed.
        Run("wait 7.05");
        Assert.Contains("fadeOut", go.GetComponent<Animation>().played);
        Run("wait 1");
        Assert.True(go == null);
    }

    [Fact]
    public void ALinearAttractorPullsItsParticleToTheTargetAndEndsItsParentAfterTwoSeconds()
    {
        StartAtVersus();
        GameObject parent = new GameObject("effect");
        GameObject child = new GameObject("particles");
        child.transform.parent = parent.transform;
        particleAttractorLinear attractor = child.AddComponent<particleAttractorLinear>();
        attractor.target = new GameObject("target").transform;
        attractor.target.position = new Vector3(10, 0, 0);
        // After half a second the attractor's single particle must lie between x = 5 and the
        // target at x = 10; after 2.1 seconds in all the parent object is destroyed.
        Run("wait 0.5");
        ParticleSystem.Particle[] now = new ParticleSystem.Particle[1];
        Assert.Equal(1, child.GetComponent<ParticleSystem>().GetParticles(now));
        Assert.InRange(now[0].position.x, 5f, 10f);
        Run("wait 1.6");
        Assert.True(parent == null);
    }

    [Fact]
    public void ARotationTurnsEveryTickUntilSwitchedOffAndTheMiniMapFollowsItsTarget()
    {
        StartAtVersus();
        GameObject spinner = new GameObject("spinner");
        spinner.AddComponent<rotation>().zRotation = 1;
        Run("wait 1");
        // zRotation 1 for one second gives about 60 degrees, one degree a frame at 60 frames a
        // second; after clickOff the angle stays the same to three decimals.
        Assert.InRange(spinner.transform.localEulerAngles.z, 55f, 65f);
        spinner.GetComponent<rotation>().clickOff();
        float stopped = spinner.transform.localEulerAngles.z;
        Run("wait 0.5");
        Assert.Equal(stopped, spinner.transform.localEulerAngles.z, 3);

        cameraMiniMap miniMap = new GameObject("miniMap").AddComponent<cameraMiniMap>();
        Run("wait 0.1");
        // The minimap is attached after a 0.1 second wait; one frame after the target moves it
        // copies the target's x and y and keeps z at -10.
        miniMap.AttachCameraToPlayer(spinner.transform);
        spinner.transform.position = new Vector3(3, 4, 0);
        Run("wait 0.05");
        Assert.Equal(new Vector3(3, 4, -10), miniMap.transform.position);
    }
}
