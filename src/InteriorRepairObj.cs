/*
 * Drives the interior repair sequence for the active car through a chain of tween callbacks,
 * coroutines and static flags. After the car slides in, BoardClick opens the CleanSce panel and
 * makes every Drag item draggable. Each item dropped on its target calls BasketInn, and the fifth
 * drop sends the basket away and brings in the screwdriver. The screwdriver, solder, transistor
 * and needle steps follow through ScreDivClick, BurstTrans and NeedleClick, while Update animates
 * dent fading and needle stitching frame by frame. The last stitch closes the panel and raises
 * next, which shows NextBtn leading to "7MirrorRepairing".
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class InteriorRepairObj : MonoBehaviour
{
    public GameObject Board;
    public GameObject CleanSce;
    public GameObject obj1;
    public GameObject TapeRepair;
    public GameObject[] Drag;
    GameObject obj2;
    /// <summary>
    /// These flags are static, so they are shared across instances and readable from other classes.
    /// Update polls them each frame and clears each one when its effect finishes.
    /// </summary>
    public static bool next;
    public static bool hammerCheck;
    public static bool needleCheck;
    int dentIndex;
    /// <summary>
    /// Counts BasketInn calls. Only the fifth call sends the basket away.
    /// </summary>
    int count;
    float val;
    /// <summary>
    /// Clip width of SeatCracked, shrunk from 1 toward 0.30 while stitching.
    /// </summary>
    float clipVal;
    /// <summary>
    /// True until the first BurstTrans call, which makes the first and second solders lead to
    /// different steps.
    /// </summary>
    bool interior;

    public int c=-1;

    void Start()
    {
        dentIndex = 0;
        val = 1;
        count = 0;
        clipVal = 1;
        GameObject.Find("Cars").transform.GetChild(GameManager.Instance.carNmbr).gameObject.SetActive(true);
        interior = true;
        // Moves the car to local x -0.06, after which iTween calls CompCar by name to enable
        // Board.
        iTween.MoveTo(GameObject.Find("Cars"), iTween.Hash("x", -0.06f, "speed", 4.0f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "CompCar", "oncompletetarget", this.gameObject));
    }

    void CompCar()
    {
        GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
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
            // The 2 second delay is longer than the panel's 1 second delay plus 0.5 second
            // scale-out. After stitching, NextBtn therefore arrives once the panel has closed.
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 3.83f, "y", -1.05f, "speed", 6f, "Delay", 2f, "islocal", true, "easetype", iTween.EaseType.spring));
            GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
            GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
        if (hammerCheck)
        {
            if (val > 0)
            {
                // At 0.2 per second, a dent fades from alpha 1 to 0 in about 5 seconds.
                val -= 0.2f * Time.deltaTime;
                // dentIndex selects which dent fades; each finished fade moves to the next one, so
                // "Dents" needs a child for every hammer use.
                GameObject.Find("Dents").transform.GetChild(dentIndex).gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, val);
            }
            else
            {
                hammerCheck = false;
                val = 1;
                dentIndex++;
            }
        }
        if (needleCheck)
        {
            if (clipVal > 0.30f)
            {
                // At 0.07 per second, the width drops from 1 to 0.30 in about 10 seconds. Rect(0,
                // 0, clipVal, 1) keeps the left clipVal fraction of the sprite visible.
                clipVal -= 0.07f * Time.deltaTime;
                GameObject.Find("SeatCracked").GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, clipVal, 1f);
            }
            else
            {
                GameObject.Find("StichSound").GetComponent<AudioSource>().Stop();
                needleCheck = false;
                // Stops the child ping-pong and the slow crawl that NeedleClick started before the
                // needle is hidden.
                iTween.Stop(GameObject.Find("PNeedle"));
                GameObject.Find("PNeedle").SetActive(false);
                iTween.ScaleTo(CleanSce, iTween.Hash("x", 0f, "y", 0f, "time", 0.5f, "delay", 1f, "easetype", iTween.EaseType.easeOutElastic));
                next = true;
            }
        }
    }

    public void Adding()
    {
        GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        c++;
        Drag[c].SetActive(true);
        // The sound is skipped for the first entry. c+1 must stay below Drag.Length.
        if (c != 0)
        {
            GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
        Drag[c].AddComponent<DentRepairDrag>();

        Drag[c].AddComponent<ScaleBtnEffect>();
    }

    IEnumerator BoardClick()
    {
        // When this runs as a coroutine, the tiny first wait defers the work to a later frame.
        yield return new WaitForSeconds(0.001f);
        GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();  GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
        Board.GetComponent<tk2dButton>().enabled = false;
        Board.GetComponent<BoxCollider>().enabled = false;
        CleanSce.SetActive(true);
        iTween.ScaleTo(CleanSce, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
        // Waits 0.2 seconds into the panel's 0.5 second scale-in before the items become
        // draggable.
        yield return new WaitForSeconds(0.2f);
        foreach (GameObject obj in Drag)
        {
            // Each Drag entry gets an InteriorDrag, whose Start records the entry's position and
            // sort order as they are at this point.
            obj.AddComponent<InteriorDrag>();
            obj.AddComponent<ScaleBtnEffect>();
        }
    }

    public void BasketInn(GameObject obj)
    {

        obj1 = obj;
        iTween.MoveTo(obj1, iTween.Hash("y", 0f, "speed", 4.0f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
        count++;
        // Exactly five drops trigger the basket exit. The Transistor's later BasketInn call makes
        // count 6, which does not trigger it again.
        if (count == 5)
        {
            // iTween calls OnBasketComp by name after the basket reaches y -6.
            iTween.MoveTo(GameObject.Find("Basket"), iTween.Hash("y", -6f, "speed", 8.0f, "delay", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "OnBasketComp", "oncompletetarget", this.gameObject));
        }
    }

    void OnBasketComp()
    {
        GameObject.Find("TrashClean").SetActive(false);
        // ScreDivComp makes the screwdriver draggable only after it has slid in.
        iTween.MoveTo(GameObject.Find("ScreDiv"), iTween.Hash("y", -2.3745f, "speed", 8.0f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "ScreDivComp", "oncompletetarget", this.gameObject));
    }

    void ScreDivComp()
    {
        GameObject.Find("ScreDiv").AddComponent<InteriorDrag>();
        GameObject.Find("ScreDiv").AddComponent<ScaleBtnEffect>();
    }

    /// <summary>
    /// Rotates PScreDiv to z -18 and waits 0.9 seconds, then swaps it for the TapeRepair panel.
    /// After a further 0.4 seconds it starts the first solder.
    /// </summary>
    IEnumerator ScreDivClick()
    {
        yield return new WaitForSeconds(0.001f);
        GameObject.Find("PScreDiv").GetComponent<tk2dButton>().enabled = false;
        Destroy(GameObject.Find("PScreDiv").GetComponent<ScaleBtnEffect>());
        iTween.Stop(GameObject.Find("PScreDiv"));
        iTween.RotateTo(GameObject.Find("PScreDiv"), iTween.Hash("z", -18f, "speed", 55f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.9f);
        TapeRepair.SetActive(true);
        iTween.ScaleTo(TapeRepair, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
        GameObject.Find("PScreDiv").SetActive(false);
        yield return new WaitForSeconds(0.4f);
        // Finishing this solder calls BurstTrans while interior is still true.
        GameObject.Find("SoldGun").AddComponent<InteriorDrag>();
        GameObject.Find("SoldGun").AddComponent<ScaleBtnEffect>();
    }

    /// <summary>
    /// The branch depends on interior. On the first call, BrustTarns rotates to z -108 and drops
    /// away, and Transistor becomes draggable. On later calls, the tape panel closes and Needle is
    /// shown at full alpha and made draggable.
    /// </summary>
    public void BurstTrans(GameObject obj)
    {
        if (interior)
        {
            iTween.RotateTo(GameObject.Find("BrustTarns"), iTween.Hash("z", -108f, "speed", 65f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(GameObject.Find("BrustTarns"), iTween.Hash("y", -5.55f, "speed", 7.0f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
            GameObject.Find("Transistor").AddComponent<InteriorDrag>();
            GameObject.Find("Transistor").AddComponent<ScaleBtnEffect>();
            interior = false;
        }
        else
        {
            iTween.ScaleTo(TapeRepair, iTween.Hash("x", 0f, "y", 0f, "time", 0.5f, "delay", 0.3f, "easetype", iTween.EaseType.easeOutElastic));
            GameObject.Find("Needle").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("Needle").AddComponent<InteriorDrag>();
            GameObject.Find("Needle").AddComponent<ScaleBtnEffect>();
        }
    }
    /// <summary>
    /// Hides the needle mesh and shows its child, which ping-pongs at local x -0.38 while PNeedle
    /// crawls at speed 0.19. needleCheck then lets Update shrink the seat crack.
    /// </summary>
    IEnumerator NeedleClick()
    {
        yield return new WaitForSeconds(0.001f);
        GameObject.Find("PNeedle").GetComponent<MeshRenderer>().enabled = false;
        GameObject.Find("PNeedle").transform.GetChild(0).gameObject.SetActive(true);
        GameObject.Find("PNeedle").GetComponent<tk2dButton>().enabled = false;
        Destroy(GameObject.Find("PNeedle").GetComponent<ScaleBtnEffect>());
        iTween.Stop(GameObject.Find("PNeedle"));
        GameObject.Find("StichSound").GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("PNeedle").transform.GetChild(0).gameObject, iTween.Hash("x", -0.38f, "speed", 4.0f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
        iTween.MoveTo(GameObject.Find("PNeedle"), iTween.Hash("x", -3.6429f, "y", -0.585f, "speed", 0.19f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
        needleCheck = true;
    }
    void OnNextBtn()
    {
        // Loads the next scene by name, which must match a scene in the build.
        Application.LoadLevel("7MirrorRepairing");
    }
}
