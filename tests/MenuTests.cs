/*
 * Covers the in-level menus on box 1 level 1: the tutorial and its help button, and the pause menu
 * stopping time and sliding displays down 50. Also covers deleting saved progress from the info
 * screen, and the start calibration with the pause menu's control switches.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Stops in the level before a sphere kind is chosen.
    /// </summary>
    static readonly string[] ToLevel = { "tap controlSwipe", "tap titlePlay", "tap box1", "frames 20", "tap cube1", "frames 100" };

    [Fact]
    public void TheFirstLevelRunsTheTutorialUntilItIsClosedAndHelpStartsItAgain()
    {
        StartAndPlay(ToLevel);
        Assert.True(mainCamera.isTutOn);
        Assert.False(Named("menuPause").GetComponent<Renderer>().enabled);
        // Cancel closes the tutorial, resets its step to 0 and only then shows the pause button.
        // Help from the pause menu starts the tutorial again with time still running.
        Play("tap buttonCancel");
        Assert.Equal(0, LevelManager.tutorialStep);
        Assert.True(Named("menuPause").GetComponent<Renderer>().enabled);
        Play("tap menuPause", "frames 60", "tap buttonHelp", "frames 5");
        Assert.True(mainCamera.isTutOn);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PauseStopsTimeAndLowersTheAchievementDisplayUntilClosed()
    {
        StartAndPlay(ToLevel);
        Play("tap buttonCancel");
        float y = Named("achievement").transform.localPosition.y;
        var text = Named("achievementText").transform;
        // Putting the text under a raised parent makes its local and world y differ. The checks
        // then show that the drop of 50 is applied to localPosition and undone on close.
        text.parent = new GameObject("hud").transform;
        text.parent.position = Vector3.up * 10;
        float textY = text.localPosition.y;
        Play("tap menuPause", "frames 60");
        Assert.Equal(textY - 50, text.localPosition.y);
        Assert.Equal((0f, true, true), (Time.timeScale, mainCamera.isMenuOn, GameObject.Find("bulletTimeManager").GetComponent<bulletTime>().isMenuOpen));
        Assert.Equal(y - 50, Named("achievement").transform.localPosition.y);
        Play("tap menuClose", "frames 60");
        Assert.Equal((1f, false), (Time.timeScale, mainCamera.isMenuOn));
        Assert.Equal(y, Named("achievement").transform.localPosition.y);
        Assert.Equal(textY, text.localPosition.y);
    }

    [Fact]
    public void DeleteAllWipesSavedProgress()
    {
        GameManager.instance.LevelStars[1] = 3;
        GameManager.instance.totalMoneyPoints = 500;
        GameManager.instance.SaveGame();
        Restart();
        // Both the loaded values and, after a restart, the saveGame key are gone.
        StartAndPlay("tap buttonInfo", "frames 2", "tap buttonDeleteAll");
        Assert.Equal((0, 0), (GameManager.instance.LevelStars[1], GameManager.instance.totalMoneyPoints));
        Restart();
        Assert.False(PlayerPrefs.HasKey("saveGame"));
    }

    [Fact]
    public void TheCalibrationHoldsTimeAtTheStartAndThePauseMenuSwitchesAndSavesTheControls()
    {
        // Five frames in, the calibration holds time at 0; 95 frames later its object is gone and
        // time runs.
        StartAndPlay("tap controlSwipe", "tap titlePlay", "tap box1", "frames 20", "tap cube1", "frames 5");
        Assert.Equal(0f, Time.timeScale);
        Play("frames 95");
        Assert.Equal((null, 1f), (GameObject.Find("calibrating"), Time.timeScale));
        // The first switch turns swipeOrTilt from the swipe choice to 0 and shows the tilt and
        // calibrate items. Switching back and tapping the invert calibration shows swipe again and
        // saves 2.
        Play("tap buttonCancel", "tap menuPause", "frames 30", "tap buttonSwipeOrTilt");
        Assert.Equal((0, true, true), (GameManager.instance.swipeOrTilt, Named("menuTiltOn").GetComponent<Renderer>().enabled, Named("menuCalibrate").GetComponent<Renderer>().enabled));
        Play("tap buttonSwipeOrTilt", "tap buttonCalibrateInvert");
        Assert.True(Named("menuSwipe").GetComponent<Renderer>().enabled);
        Restart();
        Assert.Equal(2, GameManager.instance.swipeOrTilt);
    }
}
