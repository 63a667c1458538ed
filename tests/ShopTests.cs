/*
 * Opens the heavy sphere in the shop with a saved point total and checks the buy prompt and the
 * result of confirming.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    static void ToShopWith(int points)
    {
        GameManager.instance.totalMoneyPoints = points;
        GameManager.instance.swipeOrTilt = 1;
        GameManager.instance.SaveGame();
        Restart();
        StartAndPlay("tap titlePlay", "tap box1", "frames 5", "tap buttonPressY", "frames 60", "tap buttonHeavy", "frames 2");
    }

    [Fact]
    public void TooFewPointsCantUnlockASphere()
    {
        ToShopWith(8999);
        Assert.Equal("Can't AfforD", GameObject.Find("textPrompt").GetComponent<Text>().text);
        // With 8999 points, confirming changes nothing and the heavy count stays -1.
        Play("tap buttonConfirm");
        Assert.Equal((8999, -1), (GameManager.instance.totalMoneyPoints, GameManager.instance.sphereHeavyCount));
    }

    [Fact]
    public void EnoughPointsUnlockASphereDeductItsPriceAndSave()
    {
        ToShopWith(10000);
        Assert.Equal("Buy?", GameObject.Find("textPrompt").GetComponent<Text>().text);
        Play("tap buttonConfirm", "tap buttonClose");
        Assert.False(mainCamera.isBuyOn);
        Play("tap buttonHeavy", "frames 2");
        // 10000 points leave 100 after buying, so the price is 9900. The count becomes 1 and
        // Achievements[2] is set, all of it saved.
        Restart();
        Assert.Equal((100, 1, 1), (GameManager.instance.totalMoneyPoints, GameManager.instance.sphereHeavyCount, GameManager.instance.Achievements[2]));
    }
}
