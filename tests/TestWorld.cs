/*
 * Gives each test its own PlayerPrefs file by pointing PLAYERPREFS_PATH at a unique temp path,
 * then clears the variable and deletes the file in Dispose. Static helpers find objects by name or
 * tag, and a wait steps frames until a condition holds.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// What the test classes share: each test keeps its PlayerPrefs in a file of its own, and the
/// helpers that find the scenes' objects.
/// </summary>
public abstract class TestWorld : IDisposable
{
    /// <summary>
    /// The GUID in "N" form makes the file name unique to each instance, so tests that save
    /// settings never read another test's values.
    /// </summary>
    private readonly string Str_prefsPath = Path.Combine(Path.GetTempPath(), "test-prefs-" + Guid.NewGuid().ToString("N") + ".txt");

    protected TestWorld()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Str_prefsPath);
        Engine.Print = null;
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", null);
        File.Delete(Str_prefsPath);
    }

#region Helpers
    /// <summary>
    /// First throws when no object has the name, which fails the test.
    /// </summary>
    protected static GameObject Obj(string name)
    {
        return Engine.Objects.First(o => o.name == name);
    }

    protected static bool Shown(string name)
    {
        return Engine.Objects.Any(o => o.name == name && o.activeInHierarchy);
    }

    protected static T Tagged<T>(string tag) where T : Component
    {
        return GameObject.FindWithTag(tag).GetComponent<T>();
    }

    protected static CharMove Ship { get { return Tagged<CharMove>("Char"); } }
    protected static UIManager UI { get { return Tagged<UIManager>("UIManager"); } }
    protected static MapController Maps { get { return Tagged<MapController>("MapMaster"); } }

    protected static void RunUntil(Func<bool> done, float f_seconds)
    {
        // Steps at most f_seconds * 60 frames and stops early once done holds, so 0.5 seconds
        // allows up to 30 steps.
        for (int i = 0; i < f_seconds * 60f && !done(); i++) { Engine.Step(); }
        // The condition is checked again after the loop, so running out of frames fails the test.
        Assert.True(done());
    }
#endregion Helpers
}
