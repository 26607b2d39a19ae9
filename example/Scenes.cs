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
        Engine.AddScene("3Washing", Washing);
        Engine.AddScene("InteriorRepair", InteriorRepair);
        Engine.AddScene("7MirrorRepairing", MirrorRepairing);
        Engine.AddScene("8TyreRepair", TyreRepair);
        Engine.AddScene("9FrontsLight", FrontsLight);
        Engine.AddScene("10TopLight", TopLight);
        Engine.AddScene("11Stickers", Stickers);
        Engine.AddScene("13Bumper", Bumper);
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

    // The objects that every task scene shares. The car starts off screen to the left and drives in
    // to x -0.06; the Next button waits off screen to the right.
    static T Task<T>(int indicators) where T : MonoBehaviour, new()
    {
        GameObject controller = Make("Controller");
        T script = controller.AddComponent<T>();
        GameObject cars = Make("Cars", null, -12f, 0);
        for (int i = 1; i <= Scenes.cars; i++)
        {
            Hidden(Sprite("Car" + i, cars));
        }
        GameObject particles = Make("FinalParticles");
        for (int i = 1; i <= 3; i++)
        {
            Make("Particles" + i, particles).AddComponent<ParticleSystem>();
        }
        Sound("ParSound");
        Sound("CarSound").Play();
        GameObject taskSounds = Make("TaskSounds");
        for (int i = 1; i <= 4; i++)
        {
            Sound("TaskSound" + i, taskSounds);
        }
        GameObject indicatorList = Make("Indicators");
        for (int i = 1; i <= indicators; i++)
        {
            Hidden(Sprite("Indicator" + i, indicatorList, -5f, 2f - i));
        }
        Sound("TouchSound");
        Button("NextBtn", null, 12f, -1.05f, controller, "OnNextBtn");
        return script;
    }

    static GameObject Board(GameObject controller)
    {
        return Button("Board", null, -6f, 3f, controller, "BoardClick", 0, false);
    }

    // A few sprites over the car, all at the same alpha.
    static GameObject Layer(string name, float alpha)
    {
        GameObject layer = Make(name);
        for (int i = 1; i <= 3; i++)
        {
            Sprite(name + i, layer, -3f + 2f * i, 0, alpha);
        }
        return layer;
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

    static void Washing()
    {
        SaloonObj saloon = Task<SaloonObj>(1);
        GameObject controller = saloon.gameObject;
        saloon.Board = Board(controller);
        GameObject buttons = Make("Buttons", null, 0, -4.43f);
        Button("WaterBtn", buttons, -2f, 0, controller, "WaterBtnClick", 0, false);
        Button("SpongeBtn", buttons, 0, 0, controller, "SpongeBtnClick", 0, false);
        Button("CleanerBtn", buttons, 2f, 0, controller, "CleanerBtnClick", 0, false);
        GameObject shower = Sprite("Shower", null, 6f, -2.1142f);
        Hidden(Make("Spray", shower));
        GameObject sponge = Sprite("Sponge", null, 6f, 0.5f);
        GameObject cleaner = Sprite("Cleaner", null, 6f, -3.3f);
        saloon.Drag = new GameObject[] { shower, sponge, shower, cleaner };
        Layer("Drops", 0);
        Layer("Soap", 0);
        Sound("SpraySound");
        Sound("RubSound");
    }

    public static readonly string[] trash = { "Can", "Cup", "Paper", "Bottle", "Box" };

    static void InteriorRepair()
    {
        InteriorRepairObj interior = Task<InteriorRepairObj>(2);
        GameObject controller = interior.gameObject;
        interior.Board = Board(controller);
        GameObject cleanSce = interior.CleanSce = Hidden(Make("CleanSce"));
        cleanSce.transform.localScale = new Vector3(0, 0);
        GameObject trashClean = Make("TrashClean", cleanSce);
        GameObject basket = Make("Basket", trashClean, 5f, -1f);
        interior.Drag = new GameObject[trash.Length];
        for (int i = 0; i < trash.Length; i++)
        {
            interior.Drag[i] = Sprite(trash[i], trashClean, -5f + 1.5f * i, 2.5f);
            Sprite("P" + trash[i], basket, -1f + 0.5f * i, 1.5f, 0);
        }
        Sprite("ScreDiv", cleanSce, 4f, -6f);
        Button("PScreDiv", cleanSce, -1.5f, 1.5f, controller, "ScreDivClick", 0, false).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        Sprite("Needle", cleanSce, 5f, 1.5f, 0.4f);
        GameObject needle = Button("PNeedle", cleanSce, -1.7f, -0.585f, controller, "NeedleClick", 0, false);
        needle.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        needle.AddComponent<MeshRenderer>();
        Hidden(Make("Thread", needle));
        Make("SeatCracked", cleanSce, -2.7f, -0.585f).AddComponent<tk2dClippedSprite>();
        // The solder gun's rectangle is around BrustTarns, at world (-1.475, -0.58).
        GameObject tapeRepair = interior.TapeRepair = Hidden(Make("TapeRepair", cleanSce, 0, -0.58f));
        tapeRepair.transform.localScale = new Vector3(0, 0);
        Sprite("BrustTarns", tapeRepair, -1.475f, 0);
        Sprite("PTransistor", tapeRepair, -1.475f, 0, 0);
        Sprite("Transistor", tapeRepair, 2f, 1.5f);
        Hidden(Make("Spark", Sprite("SoldGun", tapeRepair, 3.5f, 1.5f)));
        Sound("SoldSound");
        Sound("StichSound");
    }

    static void MirrorRepairing()
    {
        MirrorObj mirror = Task<MirrorObj>(1);
        GameObject cars = GameObject.Find("Cars");
        Button("MirrBreak", cars, -3.5f, 1f, mirror.gameObject, "mirrBreakClick", 0, false);
        GameObject drager = Make("Drager", null, 4f, -6f);
        for (int i = 1; i <= Scenes.cars; i++)
        {
            Hidden(Sprite("Mirror" + i, drager));
            Make("PMirror" + i, cars.transform.GetChild(i - 1).gameObject, -3.5f, 1f).AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        }
    }

    static void TyreRepair()
    {
        RepairTyreObj repair = Task<RepairTyreObj>(1);
        repair.Board = Board(repair.gameObject);
        Transform cars = GameObject.Find("Cars").transform;
        for (int i = 0; i < cars.childCount; i++)
        {
            Make("FrontWheel", cars.GetChild(i).gameObject, 2.3f, -1.2f).AddComponent<PTyreRotate>();
            Make("BackWheel", cars.GetChild(i).gameObject, -2.3f, -1.2f).AddComponent<PTyreRotate>();
        }
        GameObject panel = repair.TyreRepair = Hidden(Make("TyreRepair"));
        panel.transform.localScale = new Vector3(0, 0);
        TyreRepairObj tyre = panel.AddComponent<TyreRepairObj>();
        tyre.enabled = false;
        GameObject gun = Hidden(Sprite("Gun", panel, 3f, -1.5f));
        gun.AddComponent<heaterCol>();
        tyre.Drag = new GameObject[] { gun };
        Sprite("PPuncture", panel, -1f, 0).AddComponent<BoxCollider>().isTrigger = true;
        Sound("SteamSound");
    }

    // The choices of parts on the car, in the order of their scenes, all hidden until picked.
    static readonly string[,] parts =
    {
        { "FrontsLight", "FrontLight" }, { "BackLights", "BackLight" }, { "TopLights", "TopLight" },
        { "Stickers", "Sticker" }, { "Tyres", "Tyre" }, { "Bumpers", "Bumper" }
    };

    static void Parts(int groups)
    {
        for (int g = 0; g < groups; g++)
        {
            GameObject group = Make(parts[g, 0], GameObject.Find("Cars"));
            for (int i = 1; i <= 3; i++)
            {
                Hidden(Sprite(parts[g, 1] + i, group));
            }
        }
    }

    // A bar waiting below the screen, its buttons passing 1, 2, 3 to the handler.
    static void Bar(string name, string button, float x, GameObject controller, string message)
    {
        GameObject bar = Make(name, null, x, -4.43f);
        for (int i = 1; i <= 3; i++)
        {
            Button(button + i, bar, -3f + 3f * (i - 1), 0, controller, message, i, false);
        }
    }

    static void FrontsLight()
    {
        FrontsLightObj lights = Task<FrontsLightObj>(1);
        lights.Board = Board(lights.gameObject);
        Make("Canvas").AddComponent<ShowImage>().image = Hidden(Make("Image", GameObject.Find("Canvas")));
        Bar("FrontBar", "FrontBtn", 0, lights.gameObject, "FrontLightClick");
        Bar("BackBar", "BackBtn", 1.5f, lights.gameObject, "BackLightClick");
        Parts(2);
    }

    static void TopLight()
    {
        TopLightObj top = Task<TopLightObj>(1);
        top.Board = Board(top.gameObject);
        Bar("TopBar", "TopBtn", 0, top.gameObject, "TopLightClick");
        Parts(3);
    }

    static void Stickers()
    {
        StickersObj stickers = Task<StickersObj>(1);
        stickers.Board = Board(stickers.gameObject);
        Bar("StickersBar", "StickerBtn", 0, stickers.gameObject, "StickersClick");
        Parts(4);
    }

    static void Bumper()
    {
        BumperObj bumper = Task<BumperObj>(1);
        bumper.Board = Board(bumper.gameObject);
        Bar("BumperBar", "BumperBtn", 0, bumper.gameObject, "StickersClick");
        Parts(6);
    }
}
