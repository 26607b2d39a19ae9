using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

/// <summary>
/// The engine's part: reads the player's commands from standard input, one a line, runs them on the
/// scenes and prints after each what changed that a player would see or hear.
/// </summary>
public static class Program
{
    static Dictionary<string, string> seen = new Dictionary<string, string>();
    static List<GameObject> shown = new List<GameObject>();
    static string level = "";

    public static void Main()
    {
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Engine.loaded = Loaded;
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Split('#')[0].Trim();
            if (line == "")
            {
                continue;
            }
            Console.WriteLine("> " + line);
            Run(line);
            Report();
        }
    }

    static void Run(string line)
    {
        string[] words = line.Split(' ');
        string rest = line.Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "load":
                if (!Engine.Load(rest))
                {
                    Console.WriteLine("no scene is named " + rest);
                }
                Player.Wait(Player.frame);
                break;
            case "tap":
                Found(Player.Tap(rest), rest);
                break;
            case "press":
                Found(Player.Press(rest), rest);
                break;
            case "move":
                Player.Move(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3]));
                break;
            case "release":
                Player.Release();
                break;
            case "wait":
                Player.Wait(float.Parse(rest));
                break;
            case "key":
                Player.Key((KeyCode)Enum.Parse(typeof(KeyCode), rest));
                break;
            case "show":
                Show(rest);
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
    }

    static void Found(bool found, string name)
    {
        if (!found)
        {
            Console.WriteLine(GameObject.Find(name) ? name + " is off screen" : "no " + name + " here");
        }
    }

    static void Show(string name)
    {
        // The active one, as tap takes it; else the first hidden one.
        GameObject o = GameObject.Find(name);
        if (!o)
        {
            o = Engine.Objects.FirstOrDefault(g => g.name == name);
        }
        if (!o)
        {
            Console.WriteLine("no " + name + " here");
            return;
        }
        tk2dButton button = o.GetComponent<tk2dButton>();
        Console.WriteLine("{0}: {1}, position {2}, scale {3}{4}{5}{6}", Path(o), o.activeInHierarchy ? "active" : "inactive",
            o.transform.position, o.transform.localScale, Math.Abs(Angle(o)) < 0.005f ? "" : string.Format(", rotation {0:0.##}", Angle(o)),
            Alpha(o) == null ? "" : ", alpha " + Alpha(o), button ? (button.enabled ? ", tappable" : ", not tappable") : "");
    }

    // The z angle on the screen: the object's own and its parents'.
    static float Angle(GameObject o)
    {
        float angle = o.transform.localEulerAngles.z;
        return o.transform.parent == null ? angle : angle + Angle(o.transform.parent.gameObject);
    }

    // After a load: what changed in the old scene until then, then the new scene as built.
    static void Loaded()
    {
        level = Engine.scene;
        Report();
        Console.WriteLine("level " + Engine.scene + " loaded");
        shown = Engine.Objects.ToList();
        seen = State();
    }

    static void Report()
    {
        Dictionary<string, string> now = State();
        foreach (KeyValuePair<string, string> item in now)
        {
            string before;
            if (seen.TryGetValue(item.Key, out before) && before != item.Value)
            {
                Console.WriteLine(Change(item.Key, before, item.Value));
            }
        }
        seen = now;
        if (Application.loadedLevelName != level)
        {
            level = Application.loadedLevelName;
            Console.WriteLine("level " + level + " asked for; no scene has that name");
        }
    }

    static string Change(string key, string before, string value)
    {
        string what = key.Substring(key.LastIndexOf('|') + 1);
        string path = key.Substring(key.IndexOf('|') + 1, key.LastIndexOf('|') - key.IndexOf('|') - 1);
        switch (what)
        {
            case "sound":
                // The value is the number of plays, then whether it plays now.
                bool playing = value.EndsWith("True");
                if (before.Split(' ')[0] == value.Split(' ')[0])
                {
                    return path + ": sound stops";
                }
                return path + (playing ? ": sound starts" : ": sound starts and stops");
            case "particles":
                return path + ": particles play";
            case "value":
                return path + " = " + value;
            default:
                return path + ": " + value;
        }
    }

    // Keys are "index|path|what", so that objects of the same name stay apart.
    static Dictionary<string, string> State()
    {
        Dictionary<string, string> state = new Dictionary<string, string>();
        for (int i = 0; i < shown.Count; i++)
        {
            GameObject o = shown[i];
            string key = i + "|" + Path(o) + "|";
            state[key + "active"] = o.activeSelf ? "shown" : "hidden";
            if (Alpha(o) != null)
            {
                state[key + "alpha"] = "alpha " + Alpha(o);
            }
            tk2dButton button = o.GetComponent<tk2dButton>();
            if (button)
            {
                state[key + "button"] = button.enabled ? "tappable" : "not tappable";
            }
            AudioSource sound = o.GetComponent<AudioSource>();
            if (sound)
            {
                state[key + "sound"] = sound.plays + " " + sound.isPlaying;
            }
            ParticleSystem particles = o.GetComponent<ParticleSystem>();
            if (particles)
            {
                state[key + "particles"] = particles.plays.ToString();
            }
        }
        foreach (FieldInfo field in typeof(GameManager).GetFields())
        {
            state["-|GameManager." + field.Name + "|value"] = string.Format("{0:0.##}", field.GetValue(GameManager.Instance));
        }
        return state;
    }

    static string Alpha(GameObject o)
    {
        tk2dSprite sprite = o.GetComponent<tk2dSprite>();
        SpriteRenderer renderer = o.GetComponent<SpriteRenderer>();
        return sprite ? sprite.color.a.ToString("0.##") : renderer ? renderer.color.a.ToString("0.##") : null;
    }

    static string Path(GameObject o)
    {
        return o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;
    }
}
