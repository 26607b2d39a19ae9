/*
 * Drives the washing scene with a simulated player and checks which buttons unlock, how the drop
 * and soap layers fade, and which scene loads at the end. OpenWash selects a car and taps the
 * board after a delay, and Use makes one pass with a tool; each test chains these through shower,
 * sponge, rinse and cleaner steps.
 */
using UnityEngine;
using Xunit;

public class WashingTests : SceneTest
{
    static void OpenWash()
    {
        // The first test asserts that Car2 is active after this, so car number 1 shows that model.
        GameManager.Instance.carNmbr = 1;
        Open("3Washing");
        // The board test shows that a tap after only one second leaves the buttons locked.
        Player.Wait(4);
        Player.Tap("Board");
        Player.Wait(1);
    }

    // Taps the tool's button, takes the tool to x, y and scrubs it to and fro there for that long.
    static void Use(string button, string tool, float seconds, float x = 0, float y = 0)
    {
        Player.Tap(button);
        Player.Wait(1.5f);
        Player.Press(tool);
        Player.Move(x, y, 1);
        // The loop runs ceil(seconds / 2) times, with each move lasting 2 seconds. For example, 8
        // seconds gives four moves alternating between x-2 and x+2, and 0 seconds only places the
        // tool and releases it.
        for (int i = 0; i < seconds / 2; i++)
        {
            Player.Move(x + (i % 2 == 0 ? -2 : 2), y, 2);
        }
        Player.Release();
    }

    [Fact]
    public void TheWashShowersSoapsRinsesAndCleansTheChosenCar()
    {
        OpenWash();
        Assert.True(Find("Car2").activeSelf);
        Use("WaterBtn", "Shower", 8);
        Assert.Equal(1, Alpha("Drops1"), 2);
        Assert.True(Tappable("SpongeBtn"));
        Assert.False(Tappable("CleanerBtn"));
        Use("SpongeBtn", "Sponge", 12);
        Assert.True(Alpha("Soap1") >= 1);
        Assert.True(Tappable("WaterBtn"));
        Use("WaterBtn", "Shower", 8);
        Assert.True(Alpha("Soap1") <= 0);
        Assert.True(Tappable("CleanerBtn"));
        Use("CleanerBtn", "Cleaner", 16);
        Assert.True(Alpha("Drops1") <= 0);
        Player.Wait(2);
        Player.Tap("NextBtn");
        Assert.Equal("4DentRepairing", Application.loadedLevelName);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void TheBoardDoesNothingBeforeTheCarIsIn()
    {
        Open("3Washing");
        Player.Wait(1);
        Player.Tap("Board");
        Player.Wait(3);
        Assert.False(Tappable("WaterBtn"));
        Assert.Equal(-4.43f, Find("Buttons").transform.localPosition.y, 2);
    }

    [Fact]
    public void ShowerAndCleanerActOnlyInsideTheCarsRectangle()
    {
        OpenWash();
        // The point (6, 3) is outside the car, so the drops stay at 0 and the spray sound stays
        // silent.
        Use("WaterBtn", "Shower", 8, 6, 3);
        Assert.Equal(0, Alpha("Drops1"));
        Assert.False(Find("SpraySound").GetComponent<AudioSource>().isPlaying);
        // This plain pass at the centre wets the car so the later steps unlock.
        Player.Press("Shower");
        Player.Move(0, 0, 8);
        Player.Release();
        Use("SpongeBtn", "Sponge", 12);
        Use("WaterBtn", "Shower", 8);
        // The cleaner misses the car here, so the drops stay at full alpha.
        Use("CleanerBtn", "Cleaner", 16, 6, 3);
        Assert.Equal(1, Alpha("Drops1"), 2);
    }

    [Fact]
    public void SpongeAndCleanerActOnlyWhileTheyMove()
    {
        OpenWash();
        Use("WaterBtn", "Shower", 8);
        // Passing 0 seconds picks the sponge without scrubbing. Holding it still for 5 seconds
        // must leave the soap alpha unchanged.
        Use("SpongeBtn", "Sponge", 0);
        Player.Press("Sponge");
        Player.Move(0, 0, 1);
        float soap = Alpha("Soap1");
        Player.Wait(5);
        Assert.Equal(soap, Alpha("Soap1"));
        // This long move finishes soaping so the rinse and the cleaner can follow.
        Player.Move(-3, 0, 11);
        Player.Release();
        Use("WaterBtn", "Shower", 8);
        Use("CleanerBtn", "Cleaner", 0);
        Player.Press("Cleaner");
        Player.Move(0, 0, 1);
        float drops = Alpha("Drops1");
        Player.Wait(5);
        Assert.Equal(drops, Alpha("Drops1"));
    }
}
