/*
 * Runs the tyre repair scene: the chosen car slides in, CompCar enables the Board button, and
 * BoardClick opens the TyreRepair panel and calls its Adding to start the first step. Update polls
 * three static flags each frame. next shows the next button, hammerCheck fades the current dent,
 * and needleCheck shrinks the crack on the seat sprite. When the crack is done, that last branch
 * sets next itself, so the button appears on the following frame.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class RepairTyreObj : MonoBehaviour
{
    public GameObject Board, CleanSce;
    public GameObject obj1, TyreRepair;
    public GameObject[] Drag;
    GameObject obj2;
    /// <summary>
    /// Static, so code in other classes can raise these flags; Update clears each one once its
    /// effect has finished.
    /// </summary>
    public static bool next;
    public static bool hammerCheck, needleCheck;

    int dentIndex, count;
    public int c = -1;
    float val,clipVal;
    bool interior;
    void Start()
    {
        dentIndex = 0;
        val = 1;
        count = 0;
        clipVal = 1;
        GameObject.Find("Cars").transform.GetChild(GameManager.Instance.carNmbr).gameObject.SetActive(true);
        interior = true;
        iTween.MoveTo(GameObject.Find("Cars"), iTween.Hash("x", -0.06f, "speed", 4f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "CompCar", "oncompletetarget", gameObject));
    }
    void CompCar()
    {
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        GameObject.Find("CarSound").GetComponent<AudioSource>().Stop();
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true);
        Board.GetComponent<tk2dButton>().enabled = true;
    }

    void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (next)
        {
            next = false;
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 3.83f, "y", -1.05f, "speed", 6f, "Delay", 2f, "islocal", true, "easetype", iTween.EaseType.spring));
            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
            GameObject.Find("SteamSound").GetComponent<AudioSource>().Stop();
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
        // Fades the dent at dentIndex at 0.2 alpha per second, about five seconds, then moves on to
        // the next dent and waits for the flag again.
        if (hammerCheck)
            {
                if (val > 0)
                {
                    val = val - 0.2f*Time.deltaTime;
                    GameObject.Find("Dents").transform.GetChild(dentIndex).gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, val);
                }
                else
                {
                    hammerCheck = false;
                    val = 1;
                    // The next pass fades the next child of Dents; a pass after the last child
                    // fails, because GetChild is then out of range.
                    dentIndex++;
            }
        }
            if (needleCheck)
            {
                // Clip width drops from 1 at 0.07 per second until it reaches 0.3, so the crack
                // takes about (1 − 0.3) / 0.07 = 10 seconds to shrink.
                if (clipVal > 0.3f)
                {
                    clipVal = clipVal - 0.07f*Time.deltaTime;
                    GameObject.Find("SeatCracked").GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, clipVal, 1);
                }
                else
                {
                    needleCheck = false;
                    iTween.Stop(GameObject.Find("PNeedle"));
                    GameObject.Find("PNeedle").SetActive(false);
                    iTween.ScaleTo(CleanSce, iTween.Hash("x", 0f, "y", 0f, "time", 0.5f, "delay", 1f, "easetype", iTween.EaseType.easeOutElastic));
                    // Hands off to the block at the top of Update on the next frame, which shows
                    // the next button and stops SteamSound.
                    next = true;
                }
            }
    }
public void Adding()
{
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        c++;
        Drag[c].SetActive(true);
        if (c != 0)
        {
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
        Drag[c].AddComponent<DentRepairDrag>();
        Drag[c].AddComponent<ScaleBtnEffect>();
}
    IEnumerator BoardClick()
    {
        // Waits at least one frame before acting on the press.
        yield return new WaitForSeconds(0.001f);
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
        Board.GetComponent<tk2dButton>().enabled = false;
        TyreRepair.SetActive(true);
        iTween.ScaleTo(TyreRepair, iTween.Hash("x", 1f, "y", 1f, "time", 0.2f, "delay", 0f, "easetype", iTween.EaseType.spring));
        yield return new WaitForSeconds(0.9f);
        // TyreRepairObj is enabled only after the 0.9 s pop-in, and is then asked for its first
        // step through Adding.
        TyreRepair.GetComponent<TyreRepairObj>().enabled=true;
        TyreRepair.GetComponent<TyreRepairObj>().Adding();
        yield return new WaitForSeconds(1f);
        // The board's collider stays on for another second after the button is disabled, then is
        // switched off.
        Board.GetComponent<BoxCollider>().enabled = false;

    }

    void OnNextBtn()
    {
        Application.LoadLevel("9FrontsLight");
    }

}
