// Does Unity's part for one script of src/: makes it, calls Start once, then one frame of 1/60 s a line of standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using FDTGloveUltraCSharpWrapper;
using UnityEngine;

public static class Host
{
    public static void Main(string[] args)
    {
        MonoBehaviour script = Start(args[0], !args.Contains("--no-glove"));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Frame(script, line));
        }
    }

    public static MonoBehaviour Start(string scriptName, bool glove)
    {
        CfdGlove.pluggedPorts.Clear();
        if (glove)
        {
            CfdGlove.pluggedPorts.Add("USB0");
        }
        var script = (MonoBehaviour)Activator.CreateInstance(typeof(Host).Assembly.GetType(scriptName, true));
        Call(script, "Start");
        return script;
    }

    // A line: NAME=VALUE sets an Input axis, N=VALUE the glove's sensor N, a bare word is a KeyCode held down.
    public static string Frame(MonoBehaviour script, string line)
    {
        Input.axes.Clear();
        Input.keys.Clear();
        Array.Clear(CfdGlove.sensorsScaled);
        foreach (string token in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] parts = token.Split('=');
            if (parts.Length == 1)
            {
                Input.keys.Add(Enum.Parse<KeyCode>(token));
            }
            else if (int.TryParse(parts[0], out int sensor))
            {
                CfdGlove.sensorsScaled[sensor] = float.Parse(parts[1], CultureInfo.InvariantCulture);
            }
            else
            {
                Input.axes[parts[0]] = float.Parse(parts[1], CultureInfo.InvariantCulture);
            }
        }
        Time.deltaTime = 1f / 60;
        Call(script, "Update");
        Transform t = script.transform;
        return $"position {Show(t.position)} forward {Show(t.TransformDirection(Vector3.forward))} scale {Show(t.localScale)}";
    }

    static void Call(MonoBehaviour script, string method)
    {
        script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(script, null);
    }

    static string Show(Vector3 v) => string.Format(CultureInfo.InvariantCulture, "({0:F4}, {1:F4}, {2:F4})", v.x, v.y, v.z);
}
