/*
 * Checks box and level selection from saved stars and scores: the box screen's digit totals and
 * slider, level locks and star marks, and the achievements back button.
 */
using UnityEngine;
using Xunit;

public class SelectTests : GameTest
{
    static void SaveProgress(params (int level, int stars, int score)[] levels)
    {
        foreach (var (level, stars, score) in levels) { GameManager.instance.LevelStars[level] = stars; GameManager.instance.PlayerScores[level] = score; }
        GameManager.instance.swipeOrTilt = 1;
        GameManager.instance.SaveGame();
        Restart();
    }

    /// <summary>
    /// Reads a digit display from its objects s6 down to s1, skipping any with a hidden renderer.
    /// Each shown object becomes a digit by rounding its mesh's first UV x over 0.051757812.
    /// </summary>
    static string Digits(string display)
    {
        var digits = "";
        for (int i = 6; i >= 1; i--)
        {
            var d = Named(display).transform.Find("s" + i);
            if (d != null && d.GetComponent<Renderer>().enabled) digits += Mathf.RoundToInt(d.GetComponent<MeshFilter>().sharedMesh.uv[0].x / 0.051757812f);
        }
        return digits;
    }

    [Fact]
    public void BoxSelectShowsSavedTotalsSlidesBetweenBoxesAndOpensTheTappedBox()
    {
        SaveProgress((1, 3, 1200), (2, 4, 800), (11, 2, 50));
        StartAndPlay("tap titlePlay", "frames 2");
        // The box score of 2000 is 1200 + 800 from levels 1 and 2; level 11's 50 is left out.
        Assert.Equal("2000", Digits("boxScore"));
        Assert.Equal("6", Digits("goldCount"));
        Assert.Equal("1", Digits("perfectCount"));
        Play("swipe box1 -300 0", "frames 40");
        // The swipe slides the box row so the slider sits at x -8.1, to three decimal places.
        Assert.Equal(-8.1f, GameObject.Find("boxSlider").transform.position.x, 3);
        Play("tap box2");
        Assert.Equal(("LevelSelect", 2), (Application.loadedLevelName, GameManager.instance.boxSelected));
    }

    [Fact]
    public void ALevelOpensOnlyAfterTheOneBeforeItHasStars()
    {
        SaveProgress((1, 3, 1200));
        StartAndPlay("tap titlePlay", "tap box1", "frames 5");
        Assert.True(Named("cube1").transform.Find("star3").GetComponent<Renderer>().enabled);
        Assert.False(Named("cube2").transform.Find("locked").GetComponent<Renderer>().enabled);
        Assert.True(Named("cube3").transform.Find("locked").GetComponent<Renderer>().enabled);
        // Tapping the locked cube3 leaves LevelSelect loaded, while cube2, opened by level 1's
        // stars, loads Level1_2.
        Play("tap cube3", "frames 5");
        Assert.Equal("LevelSelect", Application.loadedLevelName);
        Play("tap cube2", "frames 5");
        Assert.Equal(("Level1_2", 1, 2), (Application.loadedLevelName, GameManager.instance.currentBox, GameManager.instance.currentLevel));
    }

    [Fact]
    public void TheAchievementsScreenClosesOnItsBackButton()
    {
        SaveProgress();
        StartAndPlay("tap titlePlay", "frames 2");
        // The achievements screen is opened by setting the flag directly. Its back button moves it
        // to (50, 50, -2.5) and plays the cancel sound once.
        mainCamera.isAchieveOn = true;
        Play("tap achieveBack");
        Assert.Equal((new Vector3(50, 50, -2.5f), false), (Named("achievements").transform.localPosition, mainCamera.isAchieveOn));
        Assert.Equal(1, Named("buttonCancelSound").GetComponent<AudioSource>().PlayCount);
    }
}
