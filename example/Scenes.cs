using UnityEngine;

/// <summary>
/// The scene builders: each makes in code just the objects that its scene's scripts look up by name
/// or hold in fields, as loading the scene would.
/// </summary>
public static class Scenes
{
    public const int cars = 3;

    public static void Register()
    {
        Engine.AddScene("1Mainmenu", Mainmenu);
        Engine.AddScene("2Selection", Selection);
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject o = new GameObject(name);
        if (parent != null)
        {
            o.transform.parent = parent.transform;
        }
        o.transform.localPosition = new Vector3(x, y);
        return o;
    }

    static GameObject Hidden(GameObject o)
    {
        o.SetActive(false);
        return o;
    }

    static GameObject Sprite(string name, GameObject parent = null, float x = 0, float y = 0, float alpha = 1)
    {
        GameObject o = Make(name, parent, x, y);
        o.AddComponent<tk2dSprite>().color = new Color(1, 1, 1, alpha);
        return o;
    }

    static GameObject Button(string name, GameObject parent, float x, float y, GameObject target, string message, int number = 0, bool enabled = true)
    {
        GameObject o = Sprite(name, parent, x, y);
        tk2dButton button = o.AddComponent<tk2dButton>();
        button.targetObject = target;
        button.messageName = message;
        button.number = number;
        button.enabled = enabled;
        return o;
    }

    static AudioSource Sound(string name, GameObject parent = null)
    {
        return Make(name, parent).AddComponent<AudioSource>();
    }

    static void Mainmenu()
    {
        GameObject controller = Make("Controller");
        mainmenu menu = controller.AddComponent<mainmenu>();
        Sound("BgSound");
        Sound("Sound");
        Sprite("Logo", null, -1.17f, 6.5f);
        menu.play = Button("Play", null, -0.6535f, -6.5f, controller, "OnPlay");
        menu.rateus = Button("Rate us", null, 0.78f, -6.5f, controller, "OnRateUs");
        Button("privacybtn", null, 7.5f, 4f, controller, "privacyBtn");
        menu.privacyBtnCheck = Hidden(Sprite("PrivacyNotice"));
        menu.okBtnCheck = Button("OK", menu.privacyBtnCheck, 0, -2f, controller, "okBtn");
        menu.loadingSc = Hidden(Sprite("LoadingScreen"));
        Make("ExitDialog").AddComponent<ExitDialog>().dialog = Hidden(Sprite("ExitDialogBox"));
        Make("Hand", null, -0.65f, -3f).AddComponent<HandMove>();
        Make("HandRight", null, 6.5f, 4f).AddComponent<HandRight>();
    }

    static void Selection()
    {
        GameObject controller = Make("Controller");
        controller.AddComponent<SelectionObj>();
        for (int i = 1; i <= cars; i++)
        {
            Button("Car" + i, null, -5f + 5f * (i - 1), 0, controller, "CarClick", i);
        }
        Make("Ring", null, 0, 3.5f).AddComponent<startRotate>();
    }
}
