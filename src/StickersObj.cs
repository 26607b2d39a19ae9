/*
 * Runs the sticker scene. The chosen car and the light variants picked in earlier scenes are
 * shown, the car slides in, and tapping the board raises a bar of sticker buttons. Picking a
 * sticker shows only that sticker, saves its index to GameManager.Instance.Sticker, lowers the bar
 * and sets the static next flag. Update turns that flag into a one-time slide-in of the Next
 * button, which leads to the tyres scene.
 */
using UnityEngine;
using System.Collections;

public class StickersObj : MonoBehaviour
{
    public GameObject Board;
    public GameObject CleanSce;
    public GameObject obj1;
    public GameObject TapeRepair;
    public GameObject[] Drag;

    GameObject obj2;
    public int c = -1;
    public static bool next, hammerCheck, needleCheck;
    int fLight, bLight;
    float val, clipVal;
    bool interior;
    void Start()
    {
        fLight = -1;
        val = 1.0f;
        bLight = -1;
        clipVal = 1.0f;
        // These indices, stored by earlier scenes, are 0-based child positions; only the stored
        // variant of each group is switched on.
        GameObject.Find("Cars").transform.GetChild(GameManager.Instance.carNmbr).gameObject.SetActive(true);
        GameObject.Find("BackLights").transform.GetChild(GameManager.Instance.BackL).gameObject.SetActive(true);
        GameObject.Find("FrontsLight").transform.GetChild(GameManager.Instance.FrontL).gameObject.SetActive(true);
        GameObject.Find("TopLights").transform.GetChild(GameManager.Instance.TopL).gameObject.SetActive(true);
        interior = true;
        // CompCar runs on this object when the slide ends and unlocks the board.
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

        // The landscape orientation is reapplied on every frame.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (next)
        {
            // The flag is cleared first, so each pick triggers one slide-in and one set of
            // effects.
            next = false;
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 3.83f, "y", -1.05f, "speed", 6f, "Delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.spring));
            GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
            GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
    }
    public void Adding()
    {
        GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        // This works like SaloonObj.Adding, but attaches DentRepairDrag. The first call uses
        // Drag[0], and a call past the end of Drag throws.
        c++;
        Drag[c].SetActive(true);
        if (c != 0)
        {
            GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
        Drag[c].AddComponent<DentRepairDrag>();
        Drag[c].AddComponent<ScaleBtnEffect>();
    }
    IEnumerator BoardClick()
    {
        yield return new WaitForSeconds(0.001f);
        GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
        Board.GetComponent<tk2dButton>().enabled = false;
        // The collider is disabled as well, so the board cannot be tapped again.
        Board.GetComponent<BoxCollider>().enabled = false;
        iTween.MoveTo(GameObject.Find("StickersBar"), iTween.Hash("y", -2.49f, "speed", 5f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring, "oncomplete", string.Empty, "oncompletetarget", gameObject));
        // The sticker buttons become active 0.3 seconds after the bar starts rising.
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < GameObject.Find("StickersBar").transform.childCount; i++)
        {
           GameObject.Find("StickersBar").transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled = true;
        }
    }
    void TopLight_Reset()
    {
        // Every sticker is hidden first, so only one sticker is shown at a time.
        for (int i = 0; i < GameObject.Find("Stickers").transform.childCount; i++)
        {
            GameObject.Find("Stickers").transform.GetChild(i).gameObject.SetActive(false);
        }
    }
    void StickersClick(int i)
    {
        GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        TopLight_Reset();
        // i is 1-based. For example, i = 3 shows child 2 and stores 2, while an i of 0 would ask
        // for child -1.
        GameObject.Find("Stickers").transform.GetChild(i -1).gameObject.SetActive(true);
        GameManager.Instance.Sticker = i - 1;
        // The bar slides back down to -4.43 after a pick, so it is not shown again in this scene.
        iTween.MoveTo(GameObject.Find("StickersBar"), iTween.Hash("y", -4.43f, "speed", 8f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring, "oncomplete", string.Empty, "oncompletetarget", gameObject));
        // Update sees this flag and brings in the Next button.
        next = true;
    }
    void OnNextBtn()
    {
        // The Next button leads on to the tyres scene.
        Application.LoadLevel("12Tyres");
    }
}
