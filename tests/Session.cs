using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using com.obvofen.m;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the scenes that play/ builds through its own commands, as a new run of the program would.
/// </summary>
static class Session
{
    public static string Start(string scene = "map1", int sound = 0)
    {
        foreach (Type type in typeof(ControllPlayer).Assembly.GetTypes().Where(t => t.Namespace == null))
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!field.IsLiteral && !field.IsInitOnly)
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        foreach (KeyCode key in Enum.GetValues<KeyCode>())
            Input.ReleaseKey(key);
        Input.HoldFinger(null);
        PlayerPrefs.SetInt("sound", sound);
        IAds.failLoads = false;
        return Capture(() => Program.Start(scene));
    }

    /// <summary>
    /// The title over, play pressed and the camera caught up with the hero.
    /// </summary>
    public static void Play()
    {
        Start();
        Run("wait 5", "click btnPlay", "wait 1");
    }

    public static string Run(params string[] commands)
    {
        return Capture(() => Array.ForEach(commands, Program.Command));
    }

    public static string Repeat(int times, string command)
    {
        return Run(Enumerable.Repeat(command, times).ToArray());
    }

    static string Capture(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    /// <summary>
    /// A value from the show lines of an object: the first KEY=VALUE, or null.
    /// </summary>
    public static string Get(string name, string key)
    {
        Match value = Regex.Match(Run("show " + name), @"\b" + key + @"=(\([^)]*\)|\[[^\]]*\]|\S+)");
        return value.Success ? value.Groups[1].Value : null;
    }

    public static float[] Numbers(string name, string key)
    {
        return Get(name, key).Trim('(', ')').Split(", ").Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
    }

    public static bool Exists(string name)
    {
        return !Run("show " + name).StartsWith("no object");
    }
}

/// <summary>
/// Numbers equal to two decimals, as show prints them.
/// </summary>
class Close : IEqualityComparer<float>
{
    public bool Equals(float a, float b)
    {
        return Math.Abs(a - b) < 0.02f;
    }

    public int GetHashCode(float value)
    {
        return 0;
    }
}
