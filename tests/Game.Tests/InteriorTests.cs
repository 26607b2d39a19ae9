/*
 * Plays the InteriorRepair scene through its whole job and through single steps. Each test opens
 * the scene and taps Board, then drags tools onto targets named P plus the tool, holds the solder
 * gun on one fixed point, and waits so the scene's tweens and timers can run. The steps keep an
 * order: all the trash before the screwdriver, the screwdriver before soldering, and the
 * transistor between the two solder passes. The checks read active flags, positions, alphas and
 * clip widths of objects found by name, hidden ones included.
 */
using UnityEngine;
using Xunit;

public class InteriorTests : SceneTest
{
    static void OpenInterior()
    {
        Open("InteriorRepair");
        Player.Wait(4);
        Player.Tap("Board");
        Player.Wait(1);
    }

    // Drags the tool onto its target "P" + name.
    static void Place(string tool)
    {
        Vector3 target = Find("P" + tool).transform.position;
        Player.Press(tool);
        // The pointer stays pressed while it moves to the target's world x and y, so the drop
        // lands on the target itself.
        Player.Move(target.x, target.y, 1);
        Player.Release();
    }

    static void ClearTrash()
    {
        foreach (string item in Scenes.trash)
        {
            Place(item);
        }
        // The three seconds give the basket time to leave, which the basket test checks after its
        // fifth item.
        Player.Wait(3);
    }

    // Holds the solder gun on the burst part for that long.
    static void Solder(float seconds)
    {
        Player.Press("SoldGun");
        // This fixed point is the burst part, and the progress test aims at the same point.
        Player.Move(-1.475f, -0.58f, 0.1f);
        Player.Wait(seconds);
        Player.Release();
    }

    static void OpenBoard()
    {
        Place("ScreDiv");
        Player.Tap("PScreDiv");
        Player.Wait(2);
    }

    [Fact]
    public void TheJobClearsTrashOpensTheBoardSoldersAndStitchesTheSeat()
    {
        OpenInterior();
        ClearTrash();
        OpenBoard();
        Assert.True(Find("TapeRepair").activeSelf);
        Solder(5);
        // The transistor goes in between the two passes, because the first pass frees it and the
        // second readies the needle.
        Place("Transistor");
        Player.Wait(1);
        Solder(5);
        Player.Wait(1);
        Place("Needle");
        Player.Tap("PNeedle");
        Player.Wait(13);
        // After thirteen seconds of stitching, the cracked seat must be clipped to a width of at
        // most 0.3.
        Assert.True(Find("SeatCracked").GetComponent<tk2dClippedSprite>().ClipRect.width <= 0.3f);
        Assert.False(Find("PNeedle").activeSelf);
        Player.Tap("NextBtn");
        Assert.Equal("7MirrorRepairing", Application.loadedLevelName);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void AToolDroppedAwayFromItsTargetGoesBackAndItsHintHides()
    {
        OpenInterior();
        Vector3 start = Find("Can").transform.localPosition;
        Player.Press("Can");
        // Pressing the tool shows its hint at half alpha, and the drop at x 1, away from the hint,
        // hides it again.
        Assert.Equal(0.5f, Alpha("PCan"));
        Player.Move(1, 0, 1);
        Player.Release();
        // This is exact vector equality, so the tool must come back to its very start.
        Assert.True(start == Find("Can").transform.localPosition);
        Assert.Equal(0, Alpha("PCan"));
        Assert.True(Find("Can").activeSelf);
    }

    [Fact]
    public void TheBasketLeavesOnlyWithTheFifthItem()
    {
        OpenInterior();
        for (int i = 0; i < 4; i++)
        {
            Place(Scenes.trash[i]);
        }
        Player.Wait(3);
        // With one item still missing, the basket sits at y -1 to three decimals and the clean
        // trash still shows.
        Assert.Equal(-1f, Find("Basket").transform.localPosition.y, 3);
        Assert.True(Find("TrashClean").activeSelf);
        Place(Scenes.trash[4]);
        Player.Wait(3);
        Assert.False(Find("TrashClean").activeSelf);
        Assert.True(Find("ScreDiv").GetComponent<InteriorDrag>());
    }

    [Fact]
    public void TheSolderGunKeepsItsProgressOutsideTheRectangleAndEndsAtNineTenths()
    {
        OpenInterior();
        ClearTrash();
        OpenBoard();
        Player.Press("SoldGun");
        Player.Move(-1.475f, -0.58f, 0.1f);
        Player.Wait(2.5f);
        Player.Move(3, 3, 0.1f);
        Player.Wait(2);
        Player.Move(-1.475f, -0.58f, 0.1f);
        Player.Wait(1.7f);
        // The progress is kept while the gun is away. The gun spends 2.5 s on the spot, 2 s away
        // and 1.7 s back, about 4.2 s of contact, which is under nine tenths of five seconds, so
        // the transistor is not free yet. Another 0.4 s passes 4.5 s and frees it.
        Assert.False(Find("Transistor").GetComponent<InteriorDrag>());
        Player.Wait(0.4f);
        Assert.True(Find("Transistor").GetComponent<InteriorDrag>());
    }

    [Fact]
    public void TheFirstBurstFreesTheTransistorAndTheSecondReadiesTheNeedle()
    {
        OpenInterior();
        ClearTrash();
        OpenBoard();
        Solder(5);
        Player.Wait(1);
        // The first pass drops the burst part below y -1 and makes the transistor draggable, but
        // not the needle yet.
        Assert.True(Find("BrustTarns").transform.localPosition.y < -1);
        Assert.True(Find("Transistor").GetComponent<InteriorDrag>());
        Assert.False(Find("Needle").GetComponent<InteriorDrag>());
        Place("Transistor");
        Solder(5);
        Player.Wait(1);
        Assert.Equal(1, Alpha("Needle"));
        Assert.True(Find("Needle").GetComponent<InteriorDrag>());
        Assert.Equal(0, Find("TapeRepair").transform.localScale.x, 3);
    }
}
