/*
 * Checks hazards inside levels: a portal and a maze wall, a shielder cube and the boss's launcher,
 * each reached from a saved run with box 1 cleared and a normal sphere already flicked.
 */
using UnityEngine;
using Xunit;

public class HazardTests : GameTest
{
    /// <summary>Every level of box 1 passed, so that box 2 is open; then the named level of box 1 or 2, a normal sphere flicked.</summary>
    static GameObject Flicked(string box, string cube)
    {
        // A star on each of levels 1 to 10 opens box 2. For box 2 the swipe slides the box row
        // over to it, while box 1 takes a plain frame in its place.
        for (int i = 1; i <= 10; i++) GameManager.instance.LevelStars[i] = 1;
        GameManager.instance.swipeOrTilt = 1;
        GameManager.instance.SaveGame();
        Restart();
        StartAndPlay("tap titlePlay", "frames 5", box == "box2" ? "swipe box1 -300 0" : "frames 1", "frames 40", "tap " + box, "frames 5", "tap " + cube, "frames 100",
            "tap buttonNormal", "frames 60", "swipe flickPad 0 300", "frames 2");
        return GameObject.FindGameObjectWithTag("playerSphere");
    }

    [Fact]
    public void AMazeWallBreaksANormalSphereAndAPortalMovesItToItsTarget()
    {
        var sphere = Flicked("box2", "cube1");
        sphere.transform.position = Named("portpitIn1").transform.position;
        Play("frames 3");
        Assert.Equal(Named("portpitTarget1").transform.position.x, sphere.transform.position.x, 1);
        (sphere.transform.position, sphere.GetComponent<Rigidbody>().velocity) = (Named("mazeShield2").transform.position, Vector3.zero);
        // Velocity is zeroed above so the sphere stays on the wall through these frames.
        // Assert.False(sphere) relies on the object's bool conversion being false once it is
        // destroyed.
        Play("frames 3");
        Assert.False(sphere);
        Assert.True(Named("mazeShield2"));
    }

    [Fact]
    public void AShielderRaisesAShieldOnItsThirdPush()
    {
        Flicked("box2", "cube1");
        Play("frames 400");
        Assert.Contains(Engine.Objects, g => g.GetComponent<cubeShield>() != null && g.transform.position.y > -10);
    }

    [Fact]
    public void TheBossLoadsALauncherWithACubeAfterFiveSeconds()
    {
        Flicked("box1", "cube10");
        Play("frames 300");
        Assert.Contains(Engine.Objects, g => g.CompareTag("enemy") && g.transform.position.y == 2.2f);
    }
}
