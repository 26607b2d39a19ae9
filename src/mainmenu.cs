/*
 * Sets up the main menu: it forces landscape, starts the background track unless it is already
 * playing, animates the logo and buttons into place, and resets the selected car to 0. privacyBtn
 * and okBtn work as a pair that open and close the privacy panel. While the panel is open, the
 * privacy, Play and Rate us buttons are disabled and ExitDialog.exitcheck is cleared; closing it
 * restores both.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class mainmenu : MonoBehaviour
{

    public GameObject play, rateus, eye1, eye2, loadingSc, privacyBtnCheck,okBtnCheck;
    void Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        // Checking isPlaying first keeps a track that is already running from starting over.
        if (!GameObject.Find("BgSound").GetComponent<AudioSource>().isPlaying)
        {

            GameObject.Find("BgSound").GetComponent<AudioSource>().Play();
        }
        StartMenuObjects();
        GameManager.Instance.carNmbr = 0;
        Screen.fullScreen = false;
        
    }
    public void StartMenuObjects()
    {
        iTween.RotateTo(GameObject.Find("Logo"), iTween.Hash("z", -2f, "speed", 2f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));

        // The delays order the entrance: the logo springs into place after 1 s and Play and Rate
        // us after 2.2 s, while their looping pulse and wobble run from the start.
        iTween.MoveTo(GameObject.Find("Logo"), iTween.Hash("x", -1.17f, "y", 1.56f, "time", 2.0f, "delay", 1f, "islocal", true, "easetype", iTween.EaseType.spring));

        iTween.MoveTo(GameObject.Find("Play"), iTween.Hash("x", -0.6535f, "y", -1.3725f, "speed", 2.5f, "delay", 2.2f, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(GameObject.Find("Rate us"), iTween.Hash("x", 0.78f, "y", -2.08f, "speed", 2.5f, "delay", 2.2f, "islocal", true, "easetype", iTween.EaseType.spring));

        iTween.ScaleTo(GameObject.Find("Play"), iTween.Hash("x", 1.05f, "y", 1.05f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));
        iTween.RotateTo(GameObject.Find("Rate us"), iTween.Hash("z", 10f, "speed", 15f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
    }

    void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }

    public void OnPlay()
    {
        GameObject.Find("Sound").GetComponent<AudioSource>().Play();
        // No scene is loaded here; the press only plays the click and shows loadingSc.
        loadingSc.SetActive(true);
    }
    public void OnRateUs()
    {
        GameObject.Find("Sound").GetComponent<AudioSource>().Play();
        TsAdsManager.RateUs();
    }
    public void okBtn()
    {
        privacyBtnCheck.SetActive(false);
        GameObject.Find("privacybtn").GetComponent<tk2dButton>().enabled=true;
        GameObject.Find("Play").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("Rate us").GetComponent<tk2dButton>().enabled = true;

        ExitDialog.exitcheck = true;
    }
    public void privacyBtn()
    {
        privacyBtnCheck.SetActive(true);
        GameObject.Find("privacybtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Play").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Rate us").GetComponent<tk2dButton>().enabled = false;

        ExitDialog.exitcheck = false;
    }
}
