/*
 * Plays box 1 level 1 from a fresh save through flicks. Checks what a hit, a kill, the daze after
 * a break-up, the sphere's shadow, the level's end and the twentieth-kill achievement change in
 * the scene and in saved state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>A first run from the title to box 1 level 1, a normal sphere lifted and ready on the lift.</summary>
    static readonly string[] ToLevel = { "tap controlSwipe", "tap titlePlay", "tap box1", "frames 20", "tap cube1", "frames 100", "tap buttonNormal", "frames 60" };
    /// <summary>
    /// An upward swipe of 300 on flickPad launches the sphere waiting on the lift.
    /// </summary>
    const string Flick = "swipe flickPad 0 300";

    [Fact]
    public void AFlickedSphereKillsACubeAndScores()
    {
        StartAndPlay(ToLevel);
        Assert.Equal("Level1_1", Application.loadedLevelName);
        Play(Flick, "frames 100");
        Assert.Null(GameObject.Find("cube0"));
        Assert.Equal(100, LevelManager.levelScore);
        Assert.Equal(1, LevelManager.levelKillCount);
    }

    [Fact]
    public void ANormalSphereHitLowersTheCubesHitPoints()
    {
        StartAndPlay(ToLevel);
        var cube = GameObject.Find("cube0").GetComponent<cubeEnemy>();
        cube.hitPoints = 5;
        // From 5, one normal hit leaves 3, so a hit takes 2 hit points.
        Play(Flick, "frames 100");
        Assert.Equal(3, cube.hitPoints);
    }

    [Fact]
    public void ACubeThrownFromABreakUpIsDazedForThreeSecondsEachTime()
    {
        StartAndPlay(ToLevel);
        var cube = GameObject.Find("cube0").GetComponent<cubeEnemy>();
        cube.cubeState = cubeEnemy.CubeState.sploding;
        Play("frames 160");
        Assert.Equal(cubeEnemy.CubeState.move, cube.cubeState);
        // The 160 frames outlast the first daze and the cube moves again. Set again, it is still
        // dazed after 5 frames, so each break-up starts a full daze of its own.
        cube.cubeState = cubeEnemy.CubeState.sploding;
        Play("frames 5");
        Assert.Equal(cubeEnemy.CubeState.sploding, cube.cubeState);
    }

    [Fact]
    public void ASpheresShadowStaysPutUntilTheSphereIsLaunched()
    {
        // Leaving out the last "frames 60" catches the sphere before it is ready. Its shadow, a
        // child of the sphere, must keep its world position until the flick.
        StartAndPlay(ToLevel.Take(ToLevel.Length - 1).ToArray());
        var shadow = Named("shadowSphere");
        var at = shadow.transform.position;
        Play("frames 60");
        Assert.Equal(playerSphere.SphereState.readyToLaunch, shadow.transform.parent.GetComponent<playerSphere>().sphereState);
        Assert.Equal(at, shadow.transform.position);
        Play(Flick, "frames 10");
        Assert.NotEqual(at.z, shadow.transform.position.z);
    }

    [Fact]
    public void KillingEveryCubeEndsTheLevelAndSavesStarsScoreAndPoints()
    {
        StartAndPlay(ToLevel);
        // Three flicks with a fresh normal sphere loaded between them. The saved result is 1 star
        // with 300 as both score and money points, 100 per kill as the first test shows.
        Play(Flick, "frames 300", "tap buttonNormal", "frames 60", Flick, "frames 300", "tap buttonNormal", "frames 60", Flick, "frames 300");
        Assert.True(Named("cubeEnd").GetComponent<Renderer>().enabled);
        Assert.True(Named("endOkay").GetComponent<Renderer>().enabled);
        Restart();
        Assert.Equal((1, 300, 300), (GameManager.instance.LevelStars[1], GameManager.instance.PlayerScores[1], GameManager.instance.totalMoneyPoints));
    }

    [Fact]
    public void TheTwentiethKillAwardsItsAchievementOnceAndSavesIt()
    {
        StartAndPlay(ToLevel);
        // At 19, the first kill here is the twentieth. The next kill reaches 21 without replaying
        // the sound, and Achievements[15] keeps the award after a restart.
        GameManager.instance.totalKillCount = 19;
        var sound = Named("achievementSound").GetComponent<AudioSource>();
        Play(Flick, "frames 100");
        Assert.True(Named("achievement").GetComponent<Renderer>().enabled);
        Play("frames 200", "tap buttonNormal", "frames 60", Flick, "frames 100");
        Assert.Equal(21, GameManager.instance.totalKillCount);
        Assert.Equal(1, sound.PlayCount);
        Restart();
        Assert.Equal(1, GameManager.instance.Achievements[15]);
    }
}
