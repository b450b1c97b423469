using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part for the player: opens a scene, then taps buttons, lets time pass, holds
/// keys, drives the bus and prints the screen, one typed command at a time.
/// </summary>
public class Host
{
    /// <summary>How fast the player drives the bus, in units a second.</summary>
    const float DriveSpeed = 10;

    public Host(int scene)
    {
        Engine.sceneBuilder = Scenes.Build;
        Engine.Open(scene);
    }

    public void Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "tap":
                Tap(argument);
                break;
            case "wait":
                float seconds;
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                {
                    Console.WriteLine("wait needs seconds");
                    break;
                }
                for (int frame = (int)Math.Round(seconds / Engine.FrameTime); frame > 0 && !Engine.quit; frame--)
                {
                    Engine.Frame();
                }
                break;
            case "key":
                Engine.keys.Add(argument);
                Engine.Frame();
                break;
            case "drive":
                Drive(argument);
                break;
            case "look":
                Console.WriteLine("scene " + Engine.scene);
                foreach (GameObject root in Engine.objects.Where(o => o.transform.parent == null).ToList())
                {
                    Look(root.transform, "");
                }
                break;
            default:
                Console.WriteLine("unknown command " + words[0] + " (tap METHOD, wait S, key NAME, drive TAG, look)");
                break;
        }
    }

    /// <summary>Presses a button: one frame in which the first active behaviour with that public method gets it.</summary>
    void Tap(string method)
    {
        foreach (MonoBehaviour behaviour in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList())
        {
            MethodInfo button = behaviour.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
            if (behaviour.enabled && button != null && button.DeclaringType.Assembly != typeof(MonoBehaviour).Assembly)
            {
                Engine.Frame(() => button.Invoke(behaviour, null));
                return;
            }
        }
        Console.WriteLine("no button " + method);
    }

    /// <summary>Drives the active bus (tagged Player) onto the active object with the tag, a frame a step.</summary>
    void Drive(string tag)
    {
        GameObject bus = GameObject.FindGameObjectWithTag("Player");
        GameObject target = GameObject.FindGameObjectWithTag(tag);
        if (!bus || !target)
        {
            Console.WriteLine(bus ? "no " + tag : "no bus");
            return;
        }
        for (int frame = 0; frame < 6000 && bus.activeInHierarchy && !Engine.quit; frame++)
        {
            Vector3 ahead = target.transform.position - bus.transform.position;
            if (ahead.magnitude < 0.01f)
            {
                break;
            }
            bus.transform.LookAt(target.transform.position);
            bus.transform.position += ahead.normalized * Math.Min(DriveSpeed * Engine.FrameTime, ahead.magnitude);
            Engine.Frame();
        }
    }

    static void Look(Transform transform, string indent)
    {
        if (!transform.gameObject.activeSelf)
        {
            return;
        }
        Console.WriteLine(indent + Engine.Describe(transform.gameObject));
        for (int i = 0; i < transform.childCount; i++)
        {
            Look(transform.GetChild(i), indent + "  ");
        }
    }
}
