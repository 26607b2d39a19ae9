// Stand-in for the iTween plug-in: MoveTo, RotateTo and ScaleTo as one component per running tween
// on the object it moves, removed when the tween ends; only what the game's scripts call.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, spring, easeOutElastic }
    public enum LoopType { pingPong }

    enum Kind { Move, Rotate, Scale }

    Kind kind;
    Hashtable args;
    Vector3 from, to;
    float delay, time, elapsed;
    bool running, paused;

    public static Hashtable Hash(params object[] args)
    {
        // Keys in any case: the scripts write both "delay" and "Delay".
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < args.Length - 1; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Move, args);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Rotate, args);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Scale, args);
    }

    static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.delay = Number(args, "delay", 0);
    }

    public static void Pause(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.paused = true;
        }
    }

    public static void Resume(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.paused = false;
        }
    }

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            Destroy(tween);
        }
    }

    static float Number(Hashtable args, string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    Vector3 Current
    {
        get { return kind == Kind.Move ? (Local ? transform.localPosition : transform.position) : kind == Kind.Rotate ? transform.localEulerAngles : transform.localScale; }
        set
        {
            if (kind == Kind.Rotate)
            {
                transform.localEulerAngles = value;
            }
            else if (kind == Kind.Scale)
            {
                transform.localScale = value;
            }
            else if (Local)
            {
                transform.localPosition = value;
            }
            else
            {
                transform.position = value;
            }
        }
    }

    bool Local
    {
        get { return args.ContainsKey("islocal") && (bool)args["islocal"]; }
    }

    // The start is taken when the delay is over; axes not given keep their value.
    void Begin()
    {
        running = true;
        from = Current;
        to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
        // Without a time, this stub uses distance over speed, with speed 1 when none is given.
        // iTween uses speed only when it is given and otherwise falls back to its default time of
        // one second.
        time = args.ContainsKey("time") ? Number(args, "time", 0) : Vector3.Distance(from, to) / Number(args, "speed", 1);
    }

    void Update()
    {
        if (paused)
        {
            return;
        }
        if (!running)
        {
            delay -= Time.deltaTime;
            if (delay > 0)
            {
                return;
            }
            Begin();
        }
        elapsed += Time.deltaTime;
        float t = time <= 0 ? 1 : Math.Min(1, elapsed / time);
        bool linear = !args.ContainsKey("easetype") || (EaseType)args["easetype"] == EaseType.linear;
        // Every ease type but linear gets this one cubic ease-out here, and a missing easetype
        // gives linear. In iTween, spring and easeOutElastic follow their own curves, and the
        // default ease is easeOutExpo.
        float eased = linear ? t : 1 - (1 - t) * (1 - t) * (1 - t);
        Current = from + (to - from) * eased;
        if (t < 1)
        {
            return;
        }
        if (args.ContainsKey("looptype") && (LoopType)args["looptype"] == LoopType.pingPong)
        {
            Vector3 back = from;
            from = to;
            to = back;
            elapsed = 0;
            return;
        }
        Destroy(this);
        string complete = args.ContainsKey("oncomplete") ? (string)args["oncomplete"] : "";
        if (complete != "")
        {
            GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
            target.SendMessage(complete);
        }
    }
}
