// Test helpers: a run of the game through the start, driven by the start's typed commands.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    /// <summary>A fresh run in that scene, with print silenced.</summary>
    public static void From(int scene)
    {
        Engine.Log = System.IO.TextWriter.Null;
        Host.Boot(scene);
    }

    /// <summary>Runs each command in turn; returns what they printed.</summary>
    public static string Do(params string[] commands)
    {
        return string.Concat(commands.Select(Host.Execute));
    }

    public static GameObject Object(string name)
    {
        return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? Engine.Objects.FirstOrDefault(o => o.name == name);
    }

    /// <summary>What the named object's Text shows.</summary>
    public static string Text(string name)
    {
        return Object(name).GetComponent<UnityEngine.UI.Text>().text;
    }

    public static bool Active(string name)
    {
        var go = Object(name);
        return go != null && go.activeInHierarchy;
    }
}
