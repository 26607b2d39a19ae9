/*
 * Runs a scene step where the player picks a front light and then a back light for the active car.
 * Start shows the car chosen by GameManager.Instance.carNmbr and slides it in. Its tween callback
 * CompCar enables Board, BoardClick brings up the FrontBar buttons, FrontLightClick swaps FrontBar
 * for BackBar, and BackLightClick hides BackBar and raises the static next flag. Update consumes
 * next once to slide NextBtn in with particles and sounds, and OnNextBtn loads the "10TopLight"
 * scene. Each pick's child index is stored on GameManager.Instance so it outlives this scene.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class FrontsLightObj : MonoBehaviour
{
    public GameObject Board;
    public GameObject CleanSce;
    public GameObject obj1;
    public GameObject TapeRepair;
    public GameObject[] Drag;
    GameObject obj2;
    /// <summary>
    /// Static, so every instance shares it. Update clears it on the first frame it sees it true, so
    /// the NextBtn tween and effects run once per raise.
    /// </summary>
    public static bool next;
    public static bool hammerCheck;
    public static bool needleCheck;
    int fLight;
    int bLight;
    float val;
    float clipVal;
    bool interior;

    /// <summary>
    /// Index of the last Drag entry shown by Adding. It starts at -1 so the first call lands on
    /// index 0.
    /// </summary>
    public int c=-1;

    void Start()
    {
        fLight=-1;
        val = 1;
        bLight=-1;
        clipVal = 1;
        GameObject.Find("Cars").transform.GetChild(GameManager.Instance.carNmbr).gameObject.SetActive(true);
        interior = true;
        // The car moves to local x -0.06, and when the tween ends iTween calls CompCar on this
        // object by name. The board only becomes usable once the car has arrived.
        iTween.MoveTo(GameObject.Find("Cars"), iTween.Hash("x", -0.06f, "speed", 4.0f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "CompCar", "oncompletetarget", this.gameObject));
        GameObject.Find("Canvas").GetComponent<ShowImage>().showimage();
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
		// Reapplied every frame to keep the screen in left landscape.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
        
       
        if (next)
        {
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
        // Adding needs c+1 to stay below Drag.Length. For example, with three entries a fourth
        // call indexes Drag[3] and throws.
        c++;
        Drag[c].SetActive(true);
        // The task sound is skipped only for the first entry, when c is 0.
        if (c != 0)
        {
            GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }
        Drag[c].AddComponent<DentRepairDrag>();

        Drag[c].AddComponent<ScaleBtnEffect>();
    }

    /// <summary>
    /// The waits only take effect when this runs as a coroutine. The tiny first wait defers the
    /// work to a later frame.
    /// </summary>
    IEnumerator BoardClick()
    {
        yield return new WaitForSeconds(0.001f);
        GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();  GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
        // Turning off both the button and its collider keeps Board from being pressed again.
        Board.GetComponent<tk2dButton>().enabled = false;
        Board.GetComponent<BoxCollider>().enabled = false;
        iTween.MoveTo(GameObject.Find("FrontBar"), iTween.Hash("y", -2.49f, "speed", 5f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring, "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
        // Waits 0.3 seconds while the bar springs toward y -2.49, then enables its buttons.
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < GameObject.Find("FrontBar").transform.childCount; i++)
        {
            GameObject.Find("FrontBar").transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled = true;
        }
    }

    void FrontLight_Reset()
    {
        for (int i = 0; i < GameObject.Find("FrontsLight").transform.childCount; i++)
        {
            GameObject.Find("FrontsLight").transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    void BackLight_Reset()
    {
        for(int i = 0; i < GameObject.Find("BackLights").transform.childCount; i++)
        {
            GameObject.Find("BackLights").transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// i is one-based. For example, i = 3 shows child 2 of FrontsLight and stores 2 in
    /// GameManager.Instance.FrontL.
    /// </summary>
    void FrontLightClick(int i)
    {
        GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play(); GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        // Hiding every front light first leaves only the chosen one active.
        FrontLight_Reset();
        GameObject.Find("FrontsLight").transform.GetChild(i - 1).gameObject.SetActive(true);
        GameManager.Instance.FrontL=i-1;
        // BackBar springs up to y -2.49 while FrontBar drops out to y -4.43. The BackBar buttons
        // are then enabled for the second pick.
        iTween.MoveTo(GameObject.Find("BackBar"), iTween.Hash("y", -2.49f, "speed", 7f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring, "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
        iTween.MoveTo(GameObject.Find("FrontBar"), iTween.Hash("y", -4.43f, "speed", 15f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring, "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
        for (int j = 0; j < GameObject.Find("BackBar").transform.childCount; j++)
        {
            GameObject.Find("BackBar").transform.GetChild(j).gameObject.GetComponent<tk2dButton>().enabled = true;
        }
    }

    /// <summary>
    /// Uses the same one-based index as FrontLightClick and stores the result in
    /// GameManager.Instance.BackL. Raising next hands the finish effects to Update.
    /// </summary>
    void BackLightClick(int i)
    {
        GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        BackLight_Reset();
        GameObject.Find("BackLights").transform.GetChild(i - 1).gameObject.SetActive(true);
        GameManager.Instance.BackL = i-1;
        iTween.MoveTo(GameObject.Find("BackBar"), iTween.Hash("y", -4.43f, "speed", 15f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.spring, "oncomplete", string.Empty, "oncompletetarget", this.gameObject));
        next = true;
    }

    void OnNextBtn()
	{
		// Application.LoadLevel loads by scene name, so the name must match a scene in the build.
		Application.LoadLevel("10TopLight");
	}
}
