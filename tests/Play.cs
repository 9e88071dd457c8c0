using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game afresh through the example's host and plays its scenes.</summary>
public abstract class Play : IDisposable {
    private readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();

    protected Play() {
        Console.SetOut(output);
        ShipScript.isInMars = false;
        Host.Start();
    }

    public void Dispose() => Console.SetOut(console);

    protected static void Load(string scene) {
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    protected static void Do(params string[] commands) {
        foreach(string c in commands) Host.Execute(c);
    }

    protected static GameObject Find(string name) => Engine.objects.First(o => o.name == name);

    protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();

    /// <summary>Runs frames until the condition holds, for at most that many seconds.</summary>
    protected static bool Until(Func<bool> condition, float seconds) {
        for(int i = 0; !condition(); i++) {
            if(i >= seconds * 50) return false;
            Engine.Frame();
        }
        return true;
    }

    protected static void Frames(int n) {
        for(int i = 0; i < n; i++) Engine.Frame();
    }

    protected bool Printed(string line) => output.ToString().Split('\n').Any(l => l.TrimEnd() == line);
}
