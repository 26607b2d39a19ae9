/*
 * Runs the washing scene. The selected car slides in, the board button raises the tool bar, and
 * each tool button gives the next entry of Drag a SaloonDrag so the player can use it. SaloonDrag
 * enables the following button when a tool finishes: Water first, then Sponge or Cleaner depending
 * on whether soap was found. The static flags next and hammerCheck let other components request
 * the Next button slide-in or a dent fade, and Update polls both each frame.
 */
using UnityEngine;
using System.Collections;

public class SaloonObj : MonoBehaviour
{
    public GameObject Board;
    public GameObject EngingeSce;
    public GameObject obj1;
    /// <summary>
    /// Adding consumes these entries in order, so the array must follow the order in which the tool
    /// buttons are pressed.
    /// </summary>
    public GameObject[] Drag;

    GameObject obj2;
    /// <summary>
    /// The index of the last activated Drag entry; -1 means none yet.
    /// </summary>
    public int c = -1;
    public static bool next;
    public static bool hammerCheck;
    int dentIndex;
    float val;

    void Start()
    {
        val = 1.0f;
        dentIndex = 0;
        hammerCheck = false;
        // SoapVal is reset so the sponge always lathers up from zero in this scene.
        GameManager.Instance.SoapVal = 0;
        // carNmbr is the 0-based car index set by SelectionObj.CarClick.
        GameObject.Find("Cars").transform.GetChild(GameManager.Instance.carNmbr).gameObject.SetActive(true);
        // iTween calls CompCar on this object once the slide ends, which unlocks the board.
        iTween.MoveTo(GameObject.Find("Cars"), iTween.Hash("x", -0.06f, "speed", 4f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "CompCar", "oncompletetarget", gameObject));

    }

    void CompCar()
    {
        GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        GameObject.Find("CarSound").GetComponent<AudioSource>().Stop();
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true);
        Board.GetComponent<tk2dButton>().enabled = true;
    }

    void Update()
    {
        // The orientation is reapplied every frame rather than once.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (next)
        {
            // The flag is cleared first, so each raise produces exactly one slide-in and one set
            // of effects.
            next = false;
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 3.83f, "y", -1.05f, "speed", 6f, "Delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.spring));
            GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
            GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
        if (hammerCheck)
        {
            // At 0.2 per second, each dent fades in 5 seconds. Then dentIndex moves on, so the
            // next raise of hammerCheck fades the next Dent child.
            if (val > 0.0f)
            {
                val -= (0.2f) * Time.deltaTime;
                GameObject.Find("Dent").transform.GetChild(dentIndex).gameObject.GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1.0f, val);
            }
            else
            {
                hammerCheck = false;
                val = 1.0f;
                dentIndex++;
            }
        }
    }

    public void Adding()
    {
        GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        // c is incremented before use, so the first call uses Drag[0]. A call past the last entry
        // throws IndexOutOfRangeException.
        c++;
        print(c);
        Drag[c].SetActive(true);
        // The first tool gets no task sound, because BoardClick has only just played its own
        // effects.
        if (c != 0)
        {
            GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
        Drag[c].AddComponent<SaloonDrag>();
        Drag[c].AddComponent<ScaleBtnEffect>();
    }

    IEnumerator BoardClick()
    {
        yield return new WaitForSeconds(0.001f);
        GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
        Board.GetComponent<tk2dButton>().enabled = false;
        // The tool button bar slides in, and the Water button is enabled 0.3 seconds later.
        iTween.MoveTo(GameObject.Find("Buttons"), iTween.Hash("y", -2.554f, "speed", 4f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", string.Empty, "oncompletetarget", gameObject));
        yield return new WaitForSeconds(0.3f);
        GameObject.Find("WaterBtn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("WaterBtn").AddComponent<ScaleBtnEffect>();
    }

    IEnumerator WaterBtnClick()
    {
        yield return new WaitForSeconds(0.001f);
        GameObject.Find("WaterBtn").GetComponent<tk2dButton>().enabled = false;
        Destroy(GameObject.Find("WaterBtn").GetComponent<ScaleBtnEffect>());
        iTween.Stop(GameObject.Find("WaterBtn"));
        iTween.MoveTo(GameObject.Find("Shower"), iTween.Hash("x", 3.94101f, "y", -2.1142f, "speed", 3f, "Delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring));
        // Adding runs after a one-second wait, so the Pos that SaloonDrag records in Start is
        // taken once the Shower tween has had time to move.
        yield return new WaitForSeconds(1f);
        Adding();
    }

    IEnumerator SpongeBtnClick()
    {
        yield return new WaitForSeconds(0.001f);
        GameObject.Find("SpongeBtn").GetComponent<tk2dButton>().enabled = false;
        Destroy(GameObject.Find("SpongeBtn").GetComponent<ScaleBtnEffect>());
        iTween.Stop(GameObject.Find("SpongeBtn"));
        // The sponge is placed directly rather than tweened; the wait below still precedes Adding.
        GameObject.Find("Sponge").transform.localPosition = new Vector3(3.43f, -2);
        yield return new WaitForSeconds(1f);
        Adding();
    }

    IEnumerator CleanerBtnClick()
    {
        yield return new WaitForSeconds(0.001f);
        GameObject.Find("CleanerBtn").GetComponent<tk2dButton>().enabled = false;
        Destroy(GameObject.Find("CleanerBtn").GetComponent<ScaleBtnEffect>());
        iTween.Stop(GameObject.Find("CleanerBtn"));
        iTween.MoveTo(GameObject.Find("Cleaner"), iTween.Hash("x", 3.94101f, "y", -2.1142f, "speed", 3f, "Delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring));
        yield return new WaitForSeconds(1f);
        Adding();
    }

    void OnNextBtn()
    {
        // This leaves the washing scene for the dent repair scene.
        Application.LoadLevel("4DentRepairing");
    }
}
