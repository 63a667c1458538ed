/*
 * Checks the title screen: the first-run controls question, the managers kept single across
 * scenes, the sound button's cycle of saved modes and volume, and the exit prompt.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
    [Fact]
    public void AFirstRunAsksForControlsAndTheChoiceIsSaved()
    {
        StartAndPlay();
        // On a first run titlePlay waits at z -52.5. Choosing controls brings it to -2.5 and saves
        // 2, and later boots skip the wait.
        Assert.Equal(-52.5f, Named("titlePlay").transform.localPosition.z);
        Play("tap controlInvert");
        Assert.Equal(-2.5f, Named("titlePlay").transform.localPosition.z);
        Restart();
        Assert.Equal(2, GameManager.instance.swipeOrTilt);
        Program.Boot();
        Assert.NotEqual(-52.5f, Named("titlePlay").transform.localPosition.z);
    }

    [Fact]
    public void BootstrapKeepsOneManagerOfEachAcrossScenesAndTheSoundButtonCyclesTheSavedMode()
    {
        StartAndPlay("tap controlSwipe", "tap buttonInfo", "frames 100", "escape", "frames 2");
        Assert.Equal("Title", Application.loadedLevelName);
        Assert.Single(Engine.Objects, g => g.GetComponent<GameManager>() != null);
        Assert.Single(Engine.Objects, g => g.GetComponent<AudioManager>() != null);
        // A copy of AudioManager is removed within one frame.
        Object.Instantiate(GameObject.Find("AudioManager")).name = "AudioManager";
        Play("frames 1");
        Assert.Single(Engine.Objects, g => g.GetComponent<AudioManager>() != null);
        // Select is lazy, so the three taps run only inside ToArray below, each followed by a read
        // of the saved mode and the volume.
        var modes = Enumerable.Range(0, 3).Select(_ => { Play("tap buttonSound"); return (PlayerPrefs.GetInt("audioSet"), AudioListener.volume); });
        Assert.Equal(new[] { (2, 1f), (0, 0f), (1, 1f) }, modes.ToArray());
    }

    [Fact]
    public void TheExitPromptQuitsOnYesAndLowersOnNo()
    {
        StartAndPlay("tap controlSwipe", "tap exitNo", "frames 100");
        Assert.False(((controllerManager)GameObject.Find("controllerManager").GetComponent("controllerManager")).menuIsUp);
        // No leaves the exit menu lowered at y -162 without quitting.
        Assert.Equal(-162f, GameObject.Find("exitMenu").transform.localPosition.y);
        Assert.False(Engine.QuitRequested);
        Restart();
        StartAndPlay("tap exitYes");
        Assert.True(Engine.QuitRequested);
    }
}
