/*
 * Plays the mirror and tyre repair scenes. The chosen car's new mirror is dragged onto its P-named
 * slot, and the heater gun is held over the tyre's puncture until it fades. OpenMirror sets
 * GameManager's car number before loading, and Heat presses the gun, moves it to a point and holds
 * it there. Further tests check that the wheels turn only during the drive-in and how the hammer
 * drag behaves, on objects the test builds itself.
 */
using UnityEngine;
using Xunit;

public class MirrorAndTyreTests : SceneTest
{
    static void OpenMirror(int car)
    {
        // The car number is set before Open, because the scene picks its mirror from this number
        // when it starts.
        GameManager.Instance.carNmbr = car;
        Open("7MirrorRepairing");
        Player.Wait(4);
        Player.Tap("MirrBreak");
        Player.Wait(3);
    }

    static void OpenTyre()
    {
        Open("8TyreRepair");
        Player.Wait(4);
        Player.Tap("Board");
        Player.Wait(2);
    }

    // Holds the heater gun at x, y for that long.
    static void Heat(float x, float y, float seconds)
    {
        Player.Press("Gun");
        Player.Move(x, y, 0.5f);
        Player.Wait(seconds);
        Player.Release();
    }

    [Fact]
    public void TheNewMirrorSnapsOnAndNextAsksForTheTyreAndAVideoAd()
    {
        OpenMirror(1);
        Vector3 target = GameObject.Find("PMirror2").transform.position;
        Player.Press("Mirror2");
        Player.Move(target.x, target.y, 1);
        Player.Release();
        // A drop on the slot hides the loose mirror and shows the slot at full alpha.
        Assert.False(Find("Mirror2").activeSelf);
        Assert.Equal(1, Find("PMirror2").GetComponent<SpriteRenderer>().color.a);
        Player.Wait(2);
        Player.Tap("NextBtn");
        Assert.Equal("8TyreRepair", Application.loadedLevelName);
        Assert.Equal(new[] { "ShowUnityAd" }, TsAdsManager.asked);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void TheNewMirrorIsTheChosenCarsAndGoesBackWhenDroppedShort()
    {
        OpenMirror(2);
        // Car number 2 shows Mirror3 alone. Mirror names are one higher than the 0-based car
        // number, just as car 1 gave Mirror2 above.
        Assert.True(Find("Mirror3").activeSelf);
        Assert.False(Find("Mirror1").activeSelf || Find("Mirror2").activeSelf);
        Vector3 start = Find("Mirror3").transform.localPosition;
        Player.Press("Mirror3");
        Player.Move(-1, 1, 1);
        Player.Release();
        // Dropped at (-1, 1), short of the slot, the mirror returns to its exact start and the
        // slot stays hidden.
        Assert.True(start == Find("Mirror3").transform.localPosition);
        Assert.Equal(0, Find("PMirror3").GetComponent<SpriteRenderer>().color.a);
    }

    [Fact]
    public void TheHeaterFadesThePunctureThenThePanelClosesAndNextAsksForTheLights()
    {
        OpenTyre();
        // Eight seconds at (-1, 0) fade the puncture out completely and close the repair panel.
        Heat(-1, 0, 8);
        Assert.True(Alpha("PPuncture") <= 0);
        Assert.False(Find("TyreRepair").activeSelf);
        // ParSound has played twice by the end of the heating.
        Assert.Equal(2, Find("ParSound").GetComponent<AudioSource>().plays);
        Player.Wait(3);
        Player.Tap("NextBtn");
        Assert.Equal("9FrontsLight", Application.loadedLevelName);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void ThePunctureFadesOnlyWhileTheGunTouchesIt()
    {
        OpenTyre();
        // At y 3 the gun misses the puncture, so its alpha stays at 1. At y 0 it touches the
        // puncture, three seconds bring it under 0.6, and two more seconds after release change
        // nothing.
        Heat(-1, 3, 3);
        Assert.Equal(1, Alpha("PPuncture"));
        Heat(-1, 0, 3);
        float faded = Alpha("PPuncture");
        Assert.True(faded < 0.6f);
        Player.Wait(2);
        Assert.Equal(faded, Alpha("PPuncture"));
    }

    [Fact]
    public void TheWheelsTurnOnlyWhileTheCarDrivesIn()
    {
        Open("8TyreRepair");
        Player.Wait(1);
        Transform wheel = GameObject.Find("FrontWheel").transform;
        // One second in, the car is still driving and the wheel has turned. By four seconds the
        // car has stopped, and the angle then holds.
        Assert.True(wheel.localEulerAngles.z < 0);
        Player.Wait(3);
        float stopped = wheel.localEulerAngles.z;
        Player.Wait(1);
        Assert.Equal(stopped, wheel.localEulerAngles.z);
    }

    // No scene of this project has the hammer: the test makes the few objects that it needs.
    [Fact]
    public void TheHammerUnlocksItsTargetWithinHalfAUnitAndElsewhereItsHintHides()
    {
        Open("8TyreRepair");
        GameObject target = new GameObject("PHammer");
        // The target starts invisible with its button off, so the test can see the drop turn both
        // on.
        target.AddComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        target.AddComponent<tk2dButton>().enabled = false;
        target.transform.localPosition = new Vector3(-2, 2);
        GameObject hammer = new GameObject("Hammer");
        hammer.AddComponent<tk2dSprite>();
        hammer.AddComponent<DentRepairDrag>();
        hammer.transform.localPosition = new Vector3(5, 2);
        // A short wait lets the new components run before the hammer is pressed.
        Player.Wait(0.1f);
        Player.Press("Hammer");
        Assert.Equal(0.5f, Alpha("PHammer"));
        // Released at (0, 2), the hammer is two units from the target at (-2, 2), beyond half a
        // unit, so the hint hides and the hammer goes back to x 5.
        Player.Move(0, 2, 1);
        Player.Release();
        Assert.Equal(0, Alpha("PHammer"));
        Assert.Equal(5, hammer.transform.localPosition.x);
        Player.Press("Hammer");
        // At (-2.4, 2) the hammer is 0.4 from the target, within half a unit, so the target's
        // button turns on and the target shows fully.
        Player.Move(-2.4f, 2, 1);
        Player.Release();
        Assert.True(Tappable("PHammer"));
        Assert.Equal(1, Alpha("PHammer"));
        Assert.Equal(3.80809f, hammer.transform.localPosition.x, 4);
    }
}
