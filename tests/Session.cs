using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one static world: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A game in the host, played with typed commands; each call returns what it printed.</summary>
public class Session
{
    Host host;
    public readonly string Opening;

    /// <summary>Opens the scene; without keepSave, on a phone with no save.</summary>
    public Session(int scene = 0, bool keepSave = false)
    {
        if (!keepSave)
        {
            File.Delete("PlayerPrefs.json");
        }
        Opening = Capture(() => host = new Host(scene));
    }

    public string Do(params string[] commands)
    {
        return Capture(() =>
        {
            foreach (string command in commands)
            {
                host.Run(command);
            }
        });
    }

    /// <summary>The active object of that name.</summary>
    public static GameObject Find(string name)
    {
        return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    static string Capture(Action play)
    {
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            play();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }
}
