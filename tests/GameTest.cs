using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test boots the example's Garage scene on a fresh engine, fresh statics and its own save folder,
/// and fails if the game logged an exception.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    readonly string data = Directory.CreateTempSubdirectory("cargame").FullName;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("CARGAME_DATA", data);
        Restart();
    }

    /// <summary>Starts the program again on the same save folder.</summary>
    protected void Restart()
    {
        ResetStatics();
        Host.Out = log;
        Host.Boot();
    }

    protected void Run(params string[] commands)
    {
        foreach (var c in commands) Host.Run(c);
    }

    protected string Show()
    {
        var w = new StringWriter();
        Host.Out = w;
        Host.Show();
        Host.Out = log;
        return w.ToString();
    }

    /// <summary>The component named "Root/name", shown or not.</summary>
    protected static T Get<T>(string path) where T : Component
    {
        var p = path.Split('/');
        return Engine.Objects.First(o => o.transform.parent == null && o.name == p[0])
            .GetComponentsInChildren<T>(true).First(c => c.name == p[1]);
    }

    protected static string Text(string path) => Get<UnityEngine.UI.Text>(path).text;

    protected static bool Shown(string path)
    {
        try { return Host.Find<Component>(path, 1) != null; }
        catch (ArgumentException) { return false; }
    }

    /// <summary>From the garage to a run on map 0, past the countdown.</summary>
    protected void StartRun()
    {
        Run("click MenuView/btnStart", "click MenuView/btnPlay", "click MapView/btnPlay", "wait 3.1");
    }

    public void Dispose()
    {
        Directory.Delete(data, true);
        Assert.DoesNotContain("Exception", log.ToString());
    }

    static void ResetStatics()
    {
        var game = typeof(GameMgr).Assembly;
        var types = new HashSet<Type>();
        foreach (var t in game.GetTypes())
            for (var b = t; b != null && b != typeof(object); b = b.BaseType)
                if (!b.ContainsGenericParameters) types.Add(b);
        foreach (var t in types)
            foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!f.IsLiteral && !f.IsInitOnly && (f.FieldType.Assembly == game || typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)))
                    f.SetValue(null, null);
    }
}
