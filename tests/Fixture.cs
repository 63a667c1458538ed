using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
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
        Restart();
    }

    /// <summary>Typed commands, run as the start runs them.</summary>
    protected static void Play(params string[] lines) { foreach (var line in lines) Program.Play(line); }

    /// <summary>From a fresh start to a scene, the way a player gets there on a first run.</summary>
    protected static void StartAndPlay(params string[] lines)
    {
        Program.Boot();
        Play(lines);
    }

    protected static GameObject Named(string name) => Engine.Objects.FirstOrDefault(g => g.name == name);

    public void Dispose() => File.Delete(prefsFile);

    /// <summary>The game's static fields as the program starts, taken before any test runs game code.</summary>
    static readonly (FieldInfo field, object value)[] statics = typeof(GameManager).Assembly.GetTypes()
        .Where(t => typeof(MonoBehaviour).IsAssignableFrom(t))
        .Select(t => { RuntimeHelpers.RunClassConstructor(t.TypeHandle); return t; })
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral))
        .Select(f => (f, f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null))).ToArray();

    /// <summary>A restart of the program: every object goes, the game's static fields start over and PlayerPrefs is read again from the file.</summary>
    protected static void Restart()
    {
        Engine.Reset();
        foreach (var (field, value) in statics) field.SetValue(null, value is Array a ? a.Clone() : value);
    }
}
