// The start: Unity's part of running the game. It loads the scenes built in code, runs the frames and delivers typed input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>Starts a fresh run in the scene of that build index, with a fixed random seed.</summary>
    public static void Boot(int scene, int seed = 1)
    {
        Engine.Reset();
        // A fresh run: the scripts' static fields start from their initial values, as in a new process.
        foreach (var type in typeof(Resources).Assembly.GetTypes())
        {
            foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!field.IsInitOnly && !field.IsLiteral && !type.ContainsGenericParameters) field.SetValue(null, field.FieldType.IsValueType ? Initial(field) : null);
            }
        }
        UnityEngine.Random.InitState(seed);
        Scenes.Register();
        SceneManager.LoadNow(scene);
    }

    static readonly System.Collections.Generic.Dictionary<FieldInfo, object> initial = new System.Collections.Generic.Dictionary<FieldInfo, object>();

    /// <summary>A value-typed static's value as its initializer left it, read before the first run changes it.</summary>
    static object Initial(FieldInfo field)
    {
        if (!initial.TryGetValue(field, out var value)) initial[field] = value = field.GetValue(null);
        return value;
    }

    /// <summary>Runs one typed command and returns what it prints.</summary>
    public static string Execute(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        var args = words.Skip(1).ToArray();
        switch (words[0])
        {
            case "wait":
                if (args.Length == 1 && float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
                {
                    Engine.Run(seconds);
                    return "";
                }
                break;
            case "tap":
                if (args.Length == 1) return Tap(args[0]);
                break;
            case "press":
                if (args.Length == 1) return Press(args[0], null);
                if (args.Length == 2 && int.TryParse(args[1], out var n)) return Press(args[0], n);
                break;
            case "type":
                if (args.Length >= 2) return Type(args[0], string.Join(" ", args.Skip(1)));
                break;
            case "show":
                return Show();
            case "active":
                return string.Concat(args.Select(a => Find(a, false) is GameObject go ? a + ": " + go.activeInHierarchy.ToString().ToLower() + "\n" : "no object named " + a + "\n"));
            case "prefs":
                return string.Concat(args.Select(a => a + ": " + Pref(a) + "\n"));
        }
        return "unknown command: " + line + "\n";
    }

    static GameObject Find(string name, bool activeOnly)
    {
        var named = Engine.Objects.Where(o => o.name == name).ToArray();
        return named.FirstOrDefault(o => o.activeInHierarchy) ?? (activeOnly ? null : named.FirstOrDefault());
    }

    /// <summary>Touches and clicks the object's screen point for one frame.</summary>
    public static string Tap(string name)
    {
        var go = Find(name, true);
        if (go == null) return "no active object named " + name + "\n";
        var collider = go.GetComponent<Collider>();
        var point = collider != null ? go.transform.TransformPoint(collider.center) : go.transform.position;
        var screen = Camera.main != null ? Camera.main.WorldToScreenPoint(point) : Vector3.zero;
        Input.mousePosition = new Vector3(screen.x, screen.y, 0);
        Input.SetMouseButton(0, true);
        Input.AddTouch(new Vector2(screen.x, screen.y), TouchPhase.Began);
        Engine.Step();
        Input.SetMouseButton(0, false);
        return "";
    }

    /// <summary>Sets the text of the active Text object, as typing into the field does.</summary>
    public static string Type(string name, string text)
    {
        var field = Find(name, true)?.GetComponent<Text>();
        if (field == null) return "no active Text named " + name + "\n";
        field.text = text;
        return "";
    }

    /// <summary>Calls a UI button's public method on the scene's component that has it, as onClick would.</summary>
    public static string Press(string method, int? arg)
    {
        int count = arg.HasValue ? 1 : 0;
        var scripts = Engine.Objects.OrderBy(o => o.activeInHierarchy ? 0 : 1).SelectMany(o => o.GetComponents<MonoBehaviour>());
        foreach (var script in scripts)
        {
            var m = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == count && x.DeclaringType.Assembly == typeof(Resources).Assembly);
            if (m == null) continue;
            try
            {
                m.Invoke(script, arg.HasValue ? new object[] { arg.Value } : null);
            }
            catch (TargetInvocationException e)
            {
                Engine.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + method + "\n" + e.InnerException.StackTrace);
            }
            return "";
        }
        return "no button calls " + method + "\n";
    }

    public static string Show()
    {
        var text = "scene " + SceneManager.current + "\ncoins " + Resources.coins + "\nshells " + Resources.shells + "\n";
        foreach (var t in Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Text>()))
        {
            text += t.name + ": " + t.text + "\n";
        }
        return text;
    }

    static string Pref(string key)
    {
        if (PlayerPrefs.GetString(key) != "") return PlayerPrefs.GetString(key);
        float f = PlayerPrefs.GetFloat(key);
        return f != 0 ? f.ToString(CultureInfo.InvariantCulture) : PlayerPrefs.GetInt(key).ToString();
    }

    /// <summary>dotnet run --project example [-- SCENE | postfx]: commands come from standard input.</summary>
    public static void Main(string[] args)
    {
        if (args.Length > 0 && args[0] == "postfx")
        {
            PostFx.Run();
            return;
        }
        int scene = args.Length > 0 && int.TryParse(args[0], out var s) ? s : 0;
        Boot(scene);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.Write(Execute(line));
        }
    }
}
