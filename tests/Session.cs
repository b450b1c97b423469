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

    /// <summary>From the splash through the main menu to the level select, with that mode and bus.</summary>
    public string ToLevelSelect(string mode, string bus)
    {
        return Do("wait 7", "tap OnPlayGame", "tap " + mode, "tap " + bus);
    }

    /// <summary>Drives to the pickup stop, lets them board, drives to the drop stop and lets them out.</summary>
    public string Deliver()
    {
        return Do("drive busstopick", "wait 9", "drive busstopdrop", "wait 7");
    }

    /// <summary>The top-level objects on show, e.g. "Main_Menu MainScreen".</summary>
    public static string Shown()
    {
        return string.Join(" ", Engine.objects.Where(o => o.transform.parent == null && o.activeSelf).Select(o => o.name));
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
