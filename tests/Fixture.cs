using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the program afresh on its own PlayerPrefs file.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefsFile);
        Engine.Reset();
        Scenes.Register();
    }

    public void Dispose() => File.Delete(prefsFile);

    /// <summary>A restart of the program: every object goes and PlayerPrefs is read again from the file.</summary>
    protected static void Restart() => Engine.Reset();
}
