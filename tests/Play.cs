using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs the game as example/ builds and joins it: its scenes and its input steps, with saved
// records in a file of its own.
public abstract class Play : IDisposable
{
    // Frames until READY has let play start.
    protected const string Ready = "250";

    protected Play()
    {
        Scenes.Register();
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
    }

    public void Dispose() => File.Delete(PlayerPrefs.path);

    protected static void Load(string scene, params string[] steps)
    {
        Engine.Load(scene);
        Run(steps);
    }

    protected static void Run(params string[] steps)
    {
        foreach (string step in steps) Host.Step(step);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static string Shown(string name) => Find(name).GetComponent<Text>().text;

    protected static T Script<T>(string name) => Find(name).GetComponent<T>();

    protected static int Count(string name) => Engine.ActiveObjects.Count(o => o.name == name);
}
