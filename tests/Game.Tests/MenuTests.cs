/*
 * Checks the main menu and the car selection scenes. On the menu these are the intro music, the
 * logo and Play button moving in, the car number reset, the button sounds, the rating request, and
 * the privacy notice blocking input until OK. On the selection scene, a car pick leads to the wash
 * level with an interstitial ad request. The base constructor empties the recorded ad requests and
 * errors before each test, so the exact-array checks see only that test's calls.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void OpeningStartsIdleMusicBringsTheMenuInAndResetsTheCar()
    {
        // The car number is set to 2 first, so that the reset to 0 on opening can be seen.
        GameManager.Instance.carNmbr = 2;
        Open("1Mainmenu");
        Player.Wait(5);
        AudioSource music = Find("BgSound").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Assert.Equal(0, GameManager.Instance.carNmbr);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        // After five seconds, the logo and the Play button have reached these heights, to two
        // decimals.
        Assert.Equal(1.56f, Find("Logo").transform.localPosition.y, 2);
        Assert.Equal(-1.3725f, Find("Play").transform.localPosition.y, 2);

        Engine.Load("1Mainmenu");
        // Music started by hand right after loading, before any frame runs, must not be started a
        // second time by the scene, so plays stays at 1.
        Find("BgSound").GetComponent<AudioSource>().Play();
        Player.Wait(1);
        Assert.Equal(1, Find("BgSound").GetComponent<AudioSource>().plays);
    }

    [Fact]
    public void PlayClicksAndShowsTheLoadingScreen()
    {
        Open("1Mainmenu");
        Player.Wait(5);
        Assert.True(Player.Tap("Play"));
        Assert.True(Find("Sound").GetComponent<AudioSource>().isPlaying);
        Assert.True(Find("LoadingScreen").activeSelf);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void RateUsClicksAndAsksForTheRatingPage()
    {
        Open("1Mainmenu");
        Player.Wait(5);
        Player.Tap("Rate us");
        Assert.True(Find("Sound").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(new[] { "RateUs" }, TsAdsManager.asked);
    }

    [Fact]
    public void PrivacyNoticeGatesTheMenuButtonsAndTheExitDialogUntilOk()
    {
        Open("1Mainmenu");
        Player.Wait(5);
        Player.Tap("privacybtn");
        Assert.True(Find("PrivacyNotice").activeSelf);
        // While the notice shows, all three menu buttons are disabled, and the tap and Escape that
        // follow must open neither the loading screen nor the exit dialog.
        Assert.False(Tappable("Play") || Tappable("Rate us") || Tappable("privacybtn"));
        Player.Tap("Play");
        Player.Key(KeyCode.Escape);
        Assert.False(Find("LoadingScreen").activeSelf);
        Assert.False(Find("ExitDialogBox").activeSelf);

        Player.Tap("OK");
        Assert.False(Find("PrivacyNotice").activeSelf);
        Assert.True(Tappable("Play") && Tappable("Rate us") && Tappable("privacybtn"));
        Player.Key(KeyCode.Escape);
        Assert.True(Find("ExitDialogBox").activeSelf);
    }

    [Fact]
    public void CarChoiceSavesTheCarAndGoesToTheWashWithAnAdOrBackToTheMenu()
    {
        GameManager.Instance.carNmbr = 2;
        Open("2Selection");
        Assert.Equal(0, GameManager.Instance.carNmbr);
        Player.Tap("Car2");
        // Car2 passes the 1-based number 2, which is saved as the 0-based car 1.
        Assert.Equal(1, GameManager.Instance.carNmbr);
        Assert.Equal("3Washing", Application.loadedLevelName);
        Assert.Equal(new[] { "ShowAdmobInterstitial" }, TsAdsManager.asked);

        Open("2Selection");
        // Escape on the selection screen goes back to the main menu.
        Player.Key(KeyCode.Escape);
        Assert.Equal("1Mainmenu", Engine.scene);
    }
}
