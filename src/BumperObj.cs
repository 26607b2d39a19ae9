/*
 * Shows the player's saved car setup and lets them choose a bumper for it. Start turns on the
 * chosen car, lights, sticker and tyre using indices from GameManager, then slides the cars in;
 * when the slide ends, iTween calls CompCar, which plays effects and enables the Board button.
 * BoardClick slides BumperBar into view and then enables its buttons. StickersClick shows the
 * picked bumper, saves its index and sets the static next flag, which Update consumes once to
 * bring in NextBtn. OnNextBtn loads the "14Final" scene.
 */
using UnityEngine;
using System.Collections;

public class BumperObj : MonoBehaviour {

	public GameObject Board;
	public GameObject CleanSce, obj1,TapeRepair;
	public GameObject[] Drag;
	GameObject obj2;
	/// <summary>
	/// Starts at -1 so the first Adding call moves it to 0 and uses Drag[0]; each later call moves
	/// to the next element.
	/// </summary>
	public int c=-1;
	/// <summary>
	/// Static, so the flags are shared by every instance; next is set by StickersClick and cleared
	/// by Update.
	/// </summary>
	public static bool next,hammerCheck,needleCheck;
	int fLight,bLight;
	float val,clipVal;
	bool interior;
	// Use this for initialization
	void Start () {
		fLight=-1;
		val=1;
		bLight=-1;
		clipVal=1.0f;
		// Each group activates its child at the saved index, so every index must be below that
		// group's child count.
		GameObject.Find("Cars").transform.GetChild(GameManager.Instance.carNmbr).gameObject.SetActive(true);
		GameObject.Find("BackLights").transform.GetChild(GameManager.Instance.BackL).gameObject.SetActive(true);
		GameObject.Find("FrontsLight").transform.GetChild(GameManager.Instance.FrontL).gameObject.SetActive(true);
		GameObject.Find("TopLights").transform.GetChild(GameManager.Instance.TopL).gameObject.SetActive(true);
		GameObject.Find("Stickers").transform.GetChild(GameManager.Instance.Sticker).gameObject.SetActive(true);
		GameObject.Find("Tyres").transform.GetChild(GameManager.Instance.Tyre).gameObject.SetActive(true);
		interior=true;
		// iTween sends the "oncomplete" message to the "oncompletetarget" object, so CompCar runs
		// on this object once the move ends.
		iTween.MoveTo(GameObject.Find("Cars"), iTween.Hash("x",-0.06f, "speed", 4f,"delay",.4f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "CompCar","oncompletetarget",gameObject));
	}

	void CompCar()
	{
		// Random.Range with int arguments excludes the upper bound, so it picks child 0, 1 or 2.
		GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();	GameObject.Find("CarSound").GetComponent<AudioSource>().Stop();
		GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true);
		Board.GetComponent<tk2dButton>().enabled=true;
	}
	// Update is called once per frame
	void Update () {
	Screen.orientation=ScreenOrientation.LandscapeLeft;
		if(next)
		{
			// Cleared before acting, so one StickersClick gives a single NextBtn move and one
			// burst of effects.
			next=false;

			iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x",3.83f,"y",-1.05f, "speed", 6f,"Delay",0.2f, "islocal", true, "easetype", iTween.EaseType.spring));
			GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();

			GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
			// The int range (0,4) picks one of children 0 to 3.
			GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();

		}
	}

	public void	Adding()
	{
		GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
		c++;
		Drag[c].SetActive(true);
		// The first call, where c is 0, plays no task sound.
		if(c!=0)
		{GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();}
		// Each call adds fresh components, so no element of Drag should be passed through Adding
		// twice.
		Drag[c].AddComponent<DentRepairDrag>();
		Drag[c].AddComponent<ScaleBtnEffect>();
	}
	IEnumerator BoardClick()
	{
		yield return new WaitForSeconds (0.001f);

		GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();	GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
		Board.GetComponent<tk2dButton>().enabled=false;
		Board.GetComponent<BoxCollider>().enabled=false;
		iTween.MoveTo(GameObject.Find("BumperBar"), iTween.Hash("y",-2.41f, "speed", 5f, "delay",0.0f, "islocal", true, "easetype", iTween.EaseType.spring, "oncomplete", "", "oncompletetarget", gameObject));
		// Gives the bar time to move before its buttons become clickable.
		yield return new WaitForSeconds (0.3f);
		for(int i=0;i<GameObject.Find("BumperBar").transform.childCount;i++)
		{
			GameObject.Find("BumperBar").transform.GetChild(i).gameObject.GetComponent<tk2dButton>().enabled=true;
		}
	}
	void Bumpers_Reset()
	{
			// Hides every bumper, so after StickersClick only the chosen one shows.
			for(int i=0;i<GameObject.Find("Bumpers").transform.childCount;i++)
			{
				GameObject.Find("Bumpers").transform.GetChild(i).gameObject.SetActive(false);
			}
	}
	void StickersClick(int i)
	{
		GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
			GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
		Bumpers_Reset();
		// i counts from 1. For example, i=1 shows child 0 and stores 0 as the bumper index.
		GameObject.Find("Bumpers").transform.GetChild(i-1).gameObject.SetActive(true);
		GameManager.Instance.Bumper=i-1;
		iTween.MoveTo(GameObject.Find("BumperBar"), iTween.Hash("y",-4.43f, "speed", 8f, "delay",0.0f, "islocal", true, "easetype", iTween.EaseType.spring, "oncomplete", "", "oncompletetarget", gameObject));	
		next=true;
	}
	void OnNextBtn()
	{
		Application.LoadLevel("14Final");
	}
}
