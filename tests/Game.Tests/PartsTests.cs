/*
 * Checks the part bars of the lights, top light, sticker and bumper levels. A tapped button shows
 * its part on the car and stores the part's index in GameManager, a new pick hides the one before
 * it, and NextBtn leads on to the next level. OpenBar waits out the scene's start and taps Board
 * to bring up the bar, and Finish waits, taps next and checks the new level and that no errors
 * were logged. One test seeds GameManager and checks that a later scene shows exactly those parts.
 */
using UnityEngine;
using Xunit;

public class PartsTests : SceneTest
{
    static void OpenBar(string level)
    {
        Open(level);
        Player.Wait(4);
        Player.Tap("Board");
        Player.Wait(1);
    }

    static void Finish(string nextLevel)
    {
        Player.Wait(2);
        Player.Tap("NextBtn");
        Assert.Equal(nextLevel, Application.loadedLevelName);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void FrontAndBackPicksLightTheCarAndAreSaved()
    {
        OpenBar("9FrontsLight");
        Assert.True(Find("Image").activeSelf);
        Player.Tap("FrontBtn2");
        // The wait follows the front pick because the back bar answers only after one, as the last
        // test checks.
        Player.Wait(1);
        Player.Tap("BackBtn3");
        Assert.True(Find("FrontLight2").activeSelf && Find("BackLight3").activeSelf);
        // Buttons pass 1-based numbers and the picks are saved 0-based, so FrontBtn2 gives 1 and
        // BackBtn3 gives 2.
        Assert.Equal(1, GameManager.Instance.FrontL);
        Assert.Equal(2, GameManager.Instance.BackL);
        Finish("10TopLight");
    }

    [Fact]
    public void TheTopLightPickIsSaved()
    {
        OpenBar("10TopLight");
        Player.Tap("TopBtn2");
        Assert.Equal(1, GameManager.Instance.TopL);
        Finish("11Stickers");
    }

    [Fact]
    public void TheStickerPickIsSaved()
    {
        OpenBar("11Stickers");
        Player.Tap("StickerBtn3");
        Assert.Equal(2, GameManager.Instance.Sticker);
        Finish("12Tyres");
    }

    [Fact]
    public void TheBumperPickIsSaved()
    {
        OpenBar("13Bumper");
        Player.Tap("BumperBtn2");
        Assert.True(Find("Bumper2").activeSelf);
        Assert.Equal(1, GameManager.Instance.Bumper);
        Finish("14Final");
    }

    [Fact]
    public void APickHidesThePartPickedBefore()
    {
        OpenBar("11Stickers");
        Player.Tap("StickerBtn3");
        Player.Wait(1);
        // Picking 1 after 3 hides Sticker3 and saves 0.
        Player.Tap("StickerBtn1");
        Assert.True(Find("Sticker1").activeSelf);
        Assert.False(Find("Sticker3").activeSelf);
        Assert.Equal(0, GameManager.Instance.Sticker);
    }

    [Fact]
    public void ALaterSceneShowsExactlyTheSavedPicks()
    {
        GameManager manager = GameManager.Instance;
        manager.FrontL = 2;
        manager.BackL = 0;
        manager.TopL = 1;
        manager.Sticker = 2;
        manager.Tyre = 1;
        Open("13Bumper");
        // Each saved index plus one names the part that shows, so FrontL 2 gives FrontLight3 and
        // BackL 0 gives BackLight1. No Bumper name is listed, so the test expects all three
        // bumpers hidden.
        string[] shown = { "FrontLight3", "BackLight1", "TopLight2", "Sticker3", "Tyre2" };
        foreach (string part in new[] { "FrontLight", "BackLight", "TopLight", "Sticker", "Tyre", "Bumper" })
        {
            for (int i = 1; i <= 3; i++)
            {
                // Each of the 18 objects must be active exactly when its name is in the shown
                // list.
                Assert.Equal(System.Array.IndexOf(shown, part + i) >= 0, Find(part + i).activeSelf);
            }
        }
    }

    [Fact]
    public void TheBackBarAnswersOnlyAfterAFrontPick()
    {
        OpenBar("9FrontsLight");
        // BackL is cleared first, so a tap that wrongly went through would leave 2.
        GameManager.Instance.BackL = 0;
        Player.Tap("BackBtn3");
        Assert.False(Find("BackLight3").activeSelf);
        Assert.Equal(0, GameManager.Instance.BackL);
        Player.Tap("FrontBtn1");
        Player.Wait(1);
        Player.Tap("BackBtn3");
        Assert.True(Find("BackLight3").activeSelf);
    }
}
