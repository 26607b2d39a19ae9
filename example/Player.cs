using UnityEngine;

/// <summary>
/// The player's side: taps, drags, waits and keys, each running the frames it takes.
/// </summary>
public static class Player
{
    public const float frame = 1 / 30f;

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Frames(seconds); i++)
        {
            Engine.Step(frame);
        }
    }

    static int Frames(float seconds)
    {
        return System.Math.Max(1, (int)System.Math.Round(seconds / frame));
    }

    static Vector3 Screen(Vector3 world)
    {
        return Camera.main.WorldToScreenPoint(world);
    }

    // False when no active object has that name, or its point is off the screen: a finger only
    // touches the screen.
    public static bool Press(string name)
    {
        GameObject o = GameObject.Find(name);
        if (!o)
        {
            return false;
        }
        Vector3 point = Screen(o.transform.position);
        if (point.x < 0 || point.x > UnityEngine.Screen.width || point.y < 0 || point.y > UnityEngine.Screen.height)
        {
            return false;
        }
        Engine.Press(point);
        Engine.Step(frame);
        return true;
    }

    // The finger travels to world point x, y in that time, a step a frame.
    public static void Move(float x, float y, float seconds)
    {
        Vector3 from = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        int frames = Frames(seconds);
        for (int i = 1; i <= frames; i++)
        {
            Engine.MoveFinger(Screen(from + (new Vector3(x, y) - from) * ((float)i / frames)));
            Engine.Step(frame);
        }
    }

    public static void Release()
    {
        Engine.Release();
        Engine.Step(frame);
    }

    public static bool Tap(string name)
    {
        if (!Press(name))
        {
            return false;
        }
        Release();
        return true;
    }

    public static void Key(KeyCode key)
    {
        Engine.Hold(key, true);
        Engine.Step(frame);
        Engine.Hold(key, false);
    }
}
