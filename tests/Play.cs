using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays as a new run of the start: the scripts' statics as a fresh process finds them,
// and repeatable random numbers.
public abstract class Play
{
    private static readonly Dictionary<FieldInfo, object> fresh = typeof(Hud).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral)
        .ToDictionary(f => f, f => f.GetValue(null));

    protected Play()
    {
        foreach (KeyValuePair<FieldInfo, object> field in fresh)
        {
            field.Key.SetValue(null, field.Value is Array ? ((Array)field.Value).Clone() : field.Value);
        }
        UnityEngine.Random.seed = 1;
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Do(command);
        }
    }

    protected static string Level
    {
        get { return Application.loadedLevelName; }
    }
}

// Listens for a notification as the game's observers would.
public class Observer : MonoBehaviour
{
    public Notification heard;

    public static Observer Of(string name)
    {
        Observer observer = new GameObject("Observer").AddComponent<Observer>();
        NotificationCenter.DefaultCenter().AddObserver(observer, name);
        return observer;
    }

    void PersonajeHaMuerto(Notification notification)
    {
        heard = notification;
    }
}
