using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens the example's scenes as the engine would; the tests then play them with Player.
/// </summary>
public abstract class SceneTest
{
    static SceneTest()
    {
        Scenes.Register();
    }

    protected SceneTest()
    {
        ExitDialog.exitcheck = true;
        TsAdsManager.asked.Clear();
        Engine.errors.Clear();
    }

    protected static void Open(string level)
    {
        Engine.Load(level);
        Player.Wait(Player.frame);
    }

    // Hidden objects too, unlike GameObject.Find.
    protected static GameObject Find(string name)
    {
        return Engine.Objects.First(o => o.name == name);
    }

    protected static bool Tappable(string name)
    {
        return Find(name).GetComponent<tk2dButton>().enabled;
    }

    protected static float Alpha(string name)
    {
        return Find(name).GetComponent<tk2dSprite>().color.a;
    }
}
