/*
 * Lets an object be dragged with the mouse and snapped back when it is released. On press it
 * stores the gap between the object and the cursor, draws the object on top and pauses its iTween.
 * The drag follows the cursor at z=0, and release restores the local position and sorting order
 * saved in Start. An object named "Hammer" works with an object named "PHammer": dropping it near
 * that target enables the target's button and removes this dragging. Each mouse phase then raises
 * an event for other scripts.
 */
using UnityEngine;

[RequireComponent (typeof (BoxCollider))]
public class DentRepairDrag : MonoBehaviour {
	
	private Vector3 screenPoint;
	private Vector3 offset;
	public Vector3 Pos,cPos;
	public int Sort;
	float distance,DropsVal;
	float soapVal,cleanerVal;
	bool soapBool;
	int posState;
	/// <summary>
	/// Events are raised after each handler's own work; the null checks let handlers run with no
	/// subscribers.
	/// </summary>
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;
	// Use this for initialization
	void Start () {
		// OnMouseUp returns the object to this start position.
		Pos=transform.localPosition;
		Sort=GetComponent<tk2dSprite>().SortingOrder;
		DropsVal=0.0f;
		cleanerVal=1.0f;
		soapVal=1.0f;
		soapBool=false;
		 
	}

	// Update is called once per frame
	void Update () {
	}

	void OnMouseDown()
	{

		// Keeps the grab point under the cursor. With the object at (1,0) and the cursor at
		// (0.8,0.1), the offset is (0.2,-0.1), so the object does not jump.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		// Order 50 draws the object above others while dragging; Sort is restored on release.
		GetComponent<tk2dSprite>().SortingOrder=50;
		
		if(transform.name=="Hammer")
		{
			GameObject.Find("P"+transform.name).GetComponent<tk2dSprite>().color=new Color(1,1,1,0.5f);
		}
				GameObject.Find("TouchSound").GetComponent<AudioSource>().Play();
		iTween.Pause(gameObject);
		
		if(ActionDownEvent != null)
			ActionDownEvent();
	}
	/// <summary>
	/// Restores the sort order and removes this script and the collider, so the object gets no more
	/// mouse events. It then parks the object at a fixed local position.
	/// </summary>
	public void OnEnableFalse()
	{
		gameObject.GetComponent<tk2dSprite>().SortingOrder=Sort;
		Destroy(gameObject.GetComponent<DentRepairDrag>());
		Destroy(gameObject.GetComponent<BoxCollider>());
		gameObject.transform.localPosition=new Vector2(3.80809f,-4.4181f);
	}

	void OnMouseDrag()
	{
		
	        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
	        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
	        
	        gameObject.transform.position = new Vector3(curPosition.x,curPosition.y,0.0f);
		// cPos records a sampled drag position; posState goes back to 0 once the object has moved
		// away from it.
		if(posState==0)
		{cPos=transform.position;posState=1;}
		if(cPos!=transform.position)
		{
			posState=0;
		}
		if(transform.name=="Hammer")
		{
			distance =Vector3.Distance (gameObject.transform.position, GameObject.Find("P"+transform.name).transform.position);
			
			// The hand-off happens within 0.5 world units of the target.
			if(distance<0.5f)
				{
					GameObject.Find("P"+transform.name).GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
					GameObject.Find("P"+transform.name).GetComponent<tk2dButton>().enabled=true;
					GameObject.Find("P"+transform.name).AddComponent<ScaleBtnEffect>();
					OnEnableFalse();
				}
		}
		
		if(ActionMoveEvent != null)
			ActionMoveEvent();
	}

	void OnMouseUp()
	{
		Cursor.visible = true;
		gameObject.GetComponent<tk2dSprite>().SortingOrder=Sort;
		gameObject.transform.localPosition=Pos;
		if(transform.name=="Hammer")
		{
			GameObject.Find("P"+transform.name).GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		}
		if(transform.name=="Shower")
		{
			gameObject.transform.GetChild(0).gameObject.SetActive(false);
			GameObject.Find("SpraySound").GetComponent<AudioSource>().Stop();

		}
		// Resumes the tween that OnMouseDown paused.
		iTween.Resume(gameObject);
		if(ActionUpEvent != null)
			ActionUpEvent();
	}


	
}
