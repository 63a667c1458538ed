/*
 * Tests each special sphere kind in box 1 level 2 with 3 of every kind in stock. Normal spheres
 * split at higher levels, boom spheres detonate, homing ones reach a cube, ice leaves a slowing
 * patch and a decoy draws the cubes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SphereTests : GameTest
{
    const string Flick = "swipe flickPad 0 300";

    /// <summary>Box 1 level 2 (no tutorial) with stock of every kind saved. The lift brings a normal sphere up first; the bumpers pick the kind whose button is tapped once it is flicked (at cube0).</summary>
    static void Ready(int bumpers = 0, int normalLevel = 1)
    {
        var gm = GameManager.instance;
        (gm.LevelStars[1], gm.swipeOrTilt, gm.sphereNormalLevel) = (1, 1, normalLevel);
        gm.sphereBoomCount = gm.sphereHeavyCount = gm.sphereHomingCount = gm.sphereIceCount = gm.sphereDecoyCount = 3;
        gm.SaveGame();
        Restart();
        StartAndPlay("tap titlePlay", "tap box1", "frames 5", "tap cube2", "frames 100");
        if (bumpers > 0)
        {
            // Each Bumper_Right press moves the choice on by one kind. The normal sphere on the
            // lift is flicked away first, then the array, indexed by the press count, picks the
            // button that loads the chosen kind.
            for (int i = 0; i < bumpers; i++) Play("button Bumper_Right");
            Play(Flick, "frames 300", "tap " + new[] { "", "buttonSplode", "buttonHeavy", "buttonHoming", "buttonSlow", "buttonDecoy" }[bumpers], "frames 60");
        }
        Assert.Equal(playerSphere.SphereState.readyToLaunch, GameObject.FindGameObjectWithTag("playerSphere").GetComponent<playerSphere>().sphereState);
    }

    static int Spheres() => GameObject.FindGameObjectsWithTag("playerSphere").Length;

    [Fact]
    public void ATapInFlightSplitsANormalSphereAtSplitterLevelsTwoAndThree()
    {
        // Ready restarts the game, so the second check starts over at splitter level 3: level 2
        // gives 3 spheres and level 3 gives 5.
        Ready(0, 2);
        Play(Flick, "frames 10", "tap swipePad");
        Assert.Equal(3, Spheres());
        Ready(0, 3);
        Play(Flick, "frames 10", "tap swipePad");
        Assert.Equal(5, Spheres());
    }

    [Fact]
    public void ABoomSphereDetonatesOnItsFirstHit()
    {
        Ready(1);
        Play(Flick, "frames 100");
        // The stock drops from 3 to 2 and no sphere is left after the hit.
        Assert.Equal(2, LevelManager.sphereBoomCount);
        Assert.Null(GameObject.Find("cube1"));
        Assert.Equal(0, Spheres());
    }

    [Fact]
    public void AHomingSphereLocksOnAndFliesAtTheNearestCube()
    {
        Ready(3);
        Play(Flick, "frames 100");
        Assert.Null(GameObject.Find("cube1"));
    }

    [Fact]
    public void AnIceSphereLeavesAPatchThatFreezesTheCubesInIt()
    {
        Ready(4);
        Play(Flick, "frames 100");
        var patch = GameObject.Find("icePatch(Clone)");
        Assert.NotNull(patch);
        var cube = GameObject.Find("cube1");
        float speed = cube.GetComponent<cubeEnemy>().speed;
        cube.transform.position = patch.transform.position;
        Play("frames 60");
        Assert.Contains(Engine.Objects, g => g.name == "particleIced(Clone)");
        // Lifting the cube 50 up for two frames takes it out of the patch, so putting it back
        // makes it enter again. At the end its speed is half the starting one.
        Play("frames 440");
        var at = cube.transform.position;
        cube.transform.position = at + Vector3.up * 50;
        Play("frames 2");
        cube.transform.position = at;
        Play("frames 1100");
        Assert.Equal(speed / 2, cube.GetComponent<cubeEnemy>().speed);
    }

    [Fact]
    public void ADecoyAtRestDrawsTheCubes()
    {
        Ready(5);
        Play(Flick, "frames 300");
        Assert.Equal("sphereDecoy(Clone)", LevelManager.enemyTarget.name);
    }
}
