// The program's start. It does Unity's part: loads the scenes from the splash on, runs frames of
// 1/60 s and passes typed input on as taps, swipes and button clicks, one command a line:
//   wait S | tap X Y [X Y ...] | swipe X1 Y1 X2 Y2 | click METHOD [OBJECT] | type TEXT | level N | show | quit
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static string scene;
    static string caption = "";
    /// <summary>How often each fork warning has played, to print each new start.</summary>
    static readonly Dictionary<GameObject, int> warned = new Dictionary<GameObject, int>();

    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>A fresh start: nothing left of a previous run but PlayerPrefs, then the splash.</summary>
    public static void Start()
    {
        Engine.Reset();
        caption = "";
        SceneManager.builder = Scenes.Build;
        Engine.Load("splash");
    }

    public static void Run(string line)
    {
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        Func<int, float> num = i => float.Parse(w[i], CultureInfo.InvariantCulture);
        switch (w[0])
        {
            case "wait": Wait(num(1)); break;
            case "tap":
                Vector2[] fingers = Enumerable.Range(0, (w.Length - 1) / 2).Select(i => new Vector2(num(1 + 2 * i), num(2 + 2 * i))).ToArray();
                Touch(fingers, fingers);
                break;
            case "swipe": Touch(new[] { new Vector2(num(1), num(2)) }, new[] { new Vector2(num(3), num(4)) }); break;
            case "click": Click(w[1], w.Length > 2 ? string.Join(" ", w.Skip(2)) : null); break;
            case "type": GameObject.Find("inputText").GetComponent<Text>().text = line.Trim().Substring(4).Trim(); break;
            case "level":
                if (scene != "map1") { Console.WriteLine("no map to choose a level on"); break; }
                if (num(1) < 1 || num(1) > 10) { Console.WriteLine("no button for level " + w[1]); break; }
                myLevel.Get().GoToLevel((int)num(1));
                Frame();
                if (scene != "level") Console.WriteLine("level " + w[1] + " is locked");
                break;
            case "show": Show(); break;
            case "quit": Engine.quit = true; break;
            default: Console.WriteLine("unknown command: " + w[0]); break;
        }
    }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 60) && !Engine.quit; i++) Frame();
    }

    static void Frame()
    {
        Engine.Frame();
        GameObject text = Engine.Objects.FirstOrDefault(g => g.name == "infoCaptionText");
        string now = text == null ? "" : text.GetComponent<Text>().text;
        if (now != caption && now != "") Console.WriteLine("caption: " + now);
        caption = now;
        foreach (GameObject go in Engine.Objects.Where(g => g.GetComponent<forkWarning>() != null))
        {
            int played = go.GetComponent<Animation>().played.Count;
            if (played > warned.GetValueOrDefault(go)) Console.WriteLine("warning: " + go.name);
            warned[go] = played;
        }
    }

    /// <summary>Touches, a finger each, that all begin in one frame and end in the next.</summary>
    static void Touch(Vector2[] from, Vector2[] to)
    {
        Input.Feed(from.Select(p => new Touch { position = p, phase = TouchPhase.Began }).ToArray());
        Frame();
        Input.Feed(to.Select(p => new Touch { position = p, phase = TouchPhase.Ended }).ToArray());
        Frame();
    }

    /// <summary>
    /// A UI button: the public method on the named object's script, or on the first script that has
    /// it. As in Unity, the Start of new objects runs before the press reaches them.
    /// </summary>
    static void Click(string method, string objectName)
    {
        Engine.StartDue();
        foreach (GameObject go in Engine.Objects.Where(g => objectName == null || g.name == objectName))
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
            {
                MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
                if (m == null) continue;
                try { m.Invoke(mb, null); }
                catch (TargetInvocationException e)
                {
                    Engine.errors.Add(e.InnerException.ToString());
                    Console.WriteLine("error: " + e.InnerException.Message);
                }
                Frame();
                return;
            }
        Console.WriteLine("no button for " + method);
    }

    /// <summary>The scene's name, the 11x7 board as letters and every Text that holds something.</summary>
    public static void Show()
    {
        Console.WriteLine("scene: " + scene);
        foreach (string row in Board()) Console.WriteLine("  " + row);
        foreach (GameObject go in Engine.Objects)
        {
            Text t = go.GetComponents<Text>().FirstOrDefault();
            if (t != null && t.text != "") Console.WriteLine(go.name + ": " + t.text.Replace("\n", " | ").TrimEnd(' ', '|'));
        }
    }

    /// <summary>The board's rows as letters, the top row (y 6) first; '.' for an empty cell.</summary>
    public static string[] Board()
    {
        char[,] board = new char[11, 7];
        foreach (GameObject go in Engine.Objects.Where(g => g.activeInHierarchy))
        {
            char c = Letter(go);
            int x = Mathf.RoundToInt(go.transform.position.x), y = Mathf.RoundToInt(go.transform.position.y);
            if (c != ' ' && x >= 0 && x < 11 && y >= 0 && y < 7) board[x, y] = c;
        }
        return Enumerable.Range(0, 7).Select(r => string.Concat(Enumerable.Range(0, 11).Select(x => board[x, 6 - r] == '\0' ? '.' : board[x, 6 - r]))).ToArray();
    }

    /// <summary>B brick, H heart, P pill, O bomb, C chili, G gift, p poop, F fork, g/b/r bugs, 1/2 the players' creatures.</summary>
    public static char Letter(GameObject go)
    {
        if (go.GetComponent<fork>() != null) return 'F';
        switch (go.tag)
        {
            case "brick": return 'B';
            case "heart": return 'H';
            case "bluePill": return 'P';
            case "bomb": return 'O';
            case "chili": return 'C';
            case "gift": return 'G';
            case "poop": return 'p';
            case "mainPlayer": return go.name.StartsWith("mainPlayerVs2") ? '2' : '1';
            case "bug": return go.GetComponent<bugRed>() != null ? 'r' : go.GetComponent<bugBlue>() != null ? 'b' : 'g';
        }
        return ' ';
    }
}
