/*
 * Runs the mirror repair scene as a chain of timed steps: the chosen car slides in, the broken
 * mirror becomes a button, and its coroutine knocks the mirror away and brings in the draggable
 * replacement from Drager. Each step starts from an iTween oncomplete callback named on this
 * object or from a coroutine with short waits. Most steps find scene objects by name each time.
 * The static next flag hands control back from the drag: when MirrorDrag snaps the part into place
 * it sets next, and Update then shows the next button with particles and sound.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;


public class MirrorObj : MonoBehaviour
{
    public GameObject Board, CleanSce;
    public GameObject obj1, TapeRepair;
    public GameObject[] Drag;
    GameObject obj2;
    /// <summary>
    /// Shared by all instances; MirrorDrag sets it on a successful snap, and Update clears it on
    /// the frame it is handled.
    /// </summary>
    public static bool next;
    public static bool hammerCheck, needleCheck;

    int dentIndex, count;
    /// <summary>
    /// Index of the last Drag entry activated; it starts at -1 so the first Adding call lands on
    /// entry 0.
    /// </summary>
    public int c = -1;
    float val, clipVal;
    bool interior;
    void Start()
    {
        dentIndex = 0;
        val = 1;
        count = 0;
        clipVal = 1;
        // carNmbr picks which child of Cars, and later of Drager, belongs to the selected car, so
        // both parents must hold their cars in the same order.
        GameObject.Find("Cars").transform.GetChild(GameManager.Instance.carNmbr).gameObject.SetActive(true);
        interior = true;
        // CompCar runs only when this slide finishes, so the mirror button is enabled only after
        // the car has arrived.
        iTween.MoveTo(GameObject.Find("Cars"), iTween.Hash("x", -0.06f, "speed", 4f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "CompCar", "oncompletetarget", gameObject));
    }
    void CompCar()
    {
        // Random.Range with integers leaves out the upper bound, so one of children 0 to 2 plays;
        // FinalParticles needs at least three children.
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        GameObject.Find("CarSound").GetComponent<AudioSource>().Stop();
        GameObject.Find("MirrBreak").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("MirrBreak").AddComponent<ScaleBtnEffect>();

    }

    void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (next)
        {
            next = false;
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 3.83f, "y", -1.05f, "speed", 6f, "Delay", 1f, "islocal", true, "easetype", iTween.EaseType.spring));
            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
    }
    public void Adding()
    {
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        // Calls walk through Drag in order, and a call after the last entry throws
        // IndexOutOfRangeException. The first call (c becomes 0) plays no task sound; later calls
        // play one of the first four children of TaskSounds.
        c++;
        Drag[c].SetActive(true);
        if (c != 0)
        {
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
        Drag[c].AddComponent<DentRepairDrag>();
        Drag[c].AddComponent<ScaleBtnEffect>();
    }
    IEnumerator mirrBreakClick()
    {
        // The tiny wait holds the rest of the work until at least the next frame.
        yield return new WaitForSeconds(0.001f);
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
        GameObject.Find("MirrBreak").GetComponent<tk2dButton>().enabled = false;
        Destroy(GameObject.Find("MirrBreak").GetComponent<ScaleBtnEffect>());
        // The button, its press effect and its collider are all turned off before the mirror flies
        // away, so it cannot be pressed again during the animation.
        GameObject.Find("MirrBreak").GetComponent<BoxCollider>().enabled = false;
        iTween.Stop(GameObject.Find("MirrBreak"));
        iTween.MoveTo(GameObject.Find("MirrBreak"), iTween.Hash("y", -14.2f, "speed", 8.5f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", gameObject));
        iTween.RotateTo(GameObject.Find("MirrBreak"), iTween.Hash("z", 980f, "speed", 120f, "easetype", iTween.EaseType.linear));
        // Gives the mirror time to fall and spin away before the replacement from Drager slides
        // up; the drag components are added only after a further 1.5 s, so the part cannot be
        // dragged while it is still arriving.
        yield return new WaitForSeconds(1f);
        GameObject.Find("Drager").transform.GetChild(GameManager.Instance.carNmbr).gameObject.SetActive(true);
        iTween.MoveTo(GameObject.Find("Drager"), iTween.Hash("y", -0.8f, "speed", 5f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", gameObject));
        yield return new WaitForSeconds(1.5f);
        GameObject.Find("Drager").transform.GetChild(GameManager.Instance.carNmbr).gameObject.AddComponent<MirrorDrag>();
        GameObject.Find("Drager").transform.GetChild(GameManager.Instance.carNmbr).gameObject.AddComponent<ScaleBtnEffect>();
    }
    public void BasketInn(GameObject obj)
    {
        obj1 = obj;
        iTween.MoveTo(obj1, iTween.Hash("y", 0f, "speed", 4f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", gameObject));
        // Only the exact fifth call sends the basket away; count keeps rising after that, so later
        // calls never trigger it again.
        count++;
        if (count == 5)
        {
            iTween.MoveTo(GameObject.Find("Basket"), iTween.Hash("y", -6f, "speed", 8f, "delay", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "OnBasketComp", "oncompletetarget", gameObject));
        }
    }
    void OnBasketComp()
    {
        GameObject.Find("TrashClean").SetActive(false);
        // ScreDivComp adds the drag components only once ScreDiv has arrived.
        iTween.MoveTo(GameObject.Find("ScreDiv"), iTween.Hash("y", -2.3745f, "speed", 8f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "ScreDivComp", "oncompletetarget", gameObject));
    }
    void ScreDivComp()
    {
        GameObject.Find("ScreDiv").AddComponent<InteriorDrag>();
        GameObject.Find("ScreDiv").AddComponent<ScaleBtnEffect>();
    }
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
        GameObject.Find("SoldGun").AddComponent<InteriorDrag>();
        GameObject.Find("SoldGun").AddComponent<ScaleBtnEffect>();
    }
    public void BurstTrans(GameObject obj)
    {
        // interior makes the first call different from the rest: it throws BrustTarns aside,
        // unlocks the Transistor and clears the flag. Every later call shrinks TapeRepair away and
        // unlocks the Needle at full opacity.
        if (interior)
        {

            iTween.RotateTo(GameObject.Find("BrustTarns"), iTween.Hash("z", -108f, "speed", 65f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(GameObject.Find("BrustTarns"), iTween.Hash("y", -5.55f, "speed", 7f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", gameObject));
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
    IEnumerator NeedleClick()
    {
        yield return new WaitForSeconds(0.001f);
        GameObject.Find("PNeedle").GetComponent<tk2dButton>().enabled = false;
        Destroy(GameObject.Find("PNeedle").GetComponent<ScaleBtnEffect>());
        iTween.Stop(GameObject.Find("PNeedle"));
        // The needle wobbles back and forth without end while it creeps slowly to its end point
        // after 2 s; needleCheck is raised at once, without waiting for that move.
        iTween.RotateTo(GameObject.Find("PNeedle"), iTween.Hash("z", -11f, "speed", 110f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
        iTween.MoveTo(GameObject.Find("PNeedle"), iTween.Hash("x", -2.13f, "y", -2.27f, "speed", 0.19f, "delay", 2f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", gameObject));
        needleCheck = true;
    }
    void OnNextBtn()
    {
        Application.LoadLevel("8TyreRepair");
        TsAdsManager.ShowUnityAd();
    }
}
