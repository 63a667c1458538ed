/*
 * Drives the end of a level through typed commands. A failed level shows its fail sign and
 * restarts without saving, while a passed one offers a button back to level select. The
 * controller's stick and A button aim and press, and endless mode resumes a saved kill count and
 * keeps the best. Each test saves progress, restarts so the next GameManager loads it, then boots
 * and plays, moving cubes onto the damage line by hand.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EndTests : GameTest
{
    static void Saved(params (int level, int stars)[] levels)
    {
        foreach (var (level, stars) in levels) GameManager.instance.LevelStars[level] = stars;
        // With a control mode saved, these runs start without the controls tap that LevelTests
        // needs on a fresh save.
        GameManager.instance.swipeOrTilt = 1;
        GameManager.instance.SaveGame();
        Restart();
    }

    /// <summary>A cube reaches the damage line; the stand-in doesn't roll cubes there by itself.</summary>
    static void CubeReachesTheLine()
    {
        GameObject.FindGameObjectWithTag("enemy").transform.position = GameObject.FindGameObjectWithTag("damageLine").transform.position;
        Play("frames 100");
    }

    static void LastLifeLost()
    {
        // With one life left, the next cube at the line fails the level.
        LevelManager.levelLives = 1;
        CubeReachesTheLine();
    }

    [Fact]
    public void ALevelFailedShowsTheFailSignSavesNothingAndRestarts()
    {
        Saved((1, 1));
        StartAndPlay("tap titlePlay", "tap box1", "frames 5", "tap cube2", "frames 100");
        LastLifeLost();
        Assert.True(Named("endFailed").GetComponent<Renderer>().enabled);
        Assert.False(Named("buttonNext").activeSelf);
        // The restart button reloads Level1_2, and after a program restart level 2 still has no
        // stars and no score, so the fail saved nothing.
        Play("tap buttonRestart", "frames 2");
        Assert.Equal("Level1_2", Application.loadedLevelName);
        Restart();
        Assert.Equal((0, 0), (GameManager.instance.LevelStars[2], GameManager.instance.PlayerScores[2]));
    }

    [Fact]
    public void TheControllersAButtonPressesWhatThePointerIsAimedAt()
    {
        Saved((1, 1));
        StartAndPlay();
        var camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        // One frame of full right stick turns the camera 0.25 degrees in yaw and leaves the pitch
        // at 0.
        Input.Axes["RightJoystickX"] = 1;
        Play("frames 1");
        Input.Axes.Clear();
        Assert.Equal((0f, 0.25f), (camera.eulerAngles.x, camera.eulerAngles.y));
        Play("gaze titlePlay", "button A_Button");
        Assert.Equal("BoxSelect", Application.loadedLevelName);
        Play("tap box1", "frames 5", "tap cube2", "frames 100");
        LastLifeLost();
        Play("gaze buttonRestart", "button A_Button", "frames 2");
        Assert.Equal("Level1_2", Application.loadedLevelName);
        Assert.Null(Named("endFailed"));
    }

    [Fact]
    public void APassedLevelLeadsBackToItsLevelSelect()
    {
        Saved((1, 1));
        StartAndPlay("tap titlePlay", "tap box1", "frames 5", "tap cube2", "frames 100", "swipe flickPad 0 300", "frames 300");
        CubeReachesTheLine();
        CubeReachesTheLine();
        Assert.Equal(1, LevelManager.levelLives);
        Assert.True(Named("buttonNext").activeSelf);
        Play("touch begin buttonNext", "frames 2");
        Assert.Equal("LevelSelect", Application.loadedLevelName);
        Assert.True(GameManager.instance.PlayerScores[2] > 0);
    }

    [Fact]
    public void EndlessModeSpawnsByKillTierResumesTheSavedCountAndKeepsTheBest()
    {
        Saved();
        // The saved endless count of 57 is taken up as levelKillCount and cubes spawn at that
        // tier's speed of 1.25. Losing deletes this key, and 57 stays as box 1's best after a
        // restart.
        PlayerPrefs.SetInt("endlessSave1", 57);
        StartAndPlay("tap titlePlay", "frames 2", "swipe box1 300 0", "frames 40", "tap boxEndless", "frames 5", "tap cube1", "frames 150");
        Assert.Equal(("Endless1", 57), (Application.loadedLevelName, LevelManager.levelKillCount));
        Assert.All(GameObject.FindGameObjectsWithTag("enemy"), c => Assert.Equal(1.25f, c.GetComponent<cubeEnemy>().speed));
        LastLifeLost();
        Assert.False(PlayerPrefs.HasKey("endlessSave1"));
        Restart();
        Assert.Equal(57, GameManager.instance.KillCounts[1]);
    }
}
