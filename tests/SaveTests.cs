/*
 * Saves every kind of progress field from one GameManager and checks that the one built after a
 * restart reads the same values back.
 */
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
    [Fact]
    public void ProgressSavedByOneGameManagerIsLoadedByTheNext()
    {
        var gm = GameManager.instance;
        gm.LevelStars[3] = 4; gm.PlayerScores[3] = 12345; gm.KillCounts[2] = 7; gm.Achievements[15] = 1;
        gm.sphereNormalLevel = 3; gm.sphereBoomCount = 5; gm.totalMoneyPoints = 900; gm.totalKillCount = 21;
        gm.SaveGame();

        Restart();
        var loaded = GameManager.instance;
        // A new instance shows that the values came from the prefs file, not from the object kept
        // in memory.
        Assert.NotSame(gm, loaded);
        Assert.Equal((4, 12345, 7, 1), (loaded.LevelStars[3], loaded.PlayerScores[3], loaded.KillCounts[2], loaded.Achievements[15]));
        Assert.Equal((3, 5, 900, 21), (loaded.sphereNormalLevel, loaded.sphereBoomCount, loaded.totalMoneyPoints, loaded.totalKillCount));
    }
}
