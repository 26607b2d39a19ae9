/*
 * Lets a sprite be dragged with the mouse onto a target object named "P" plus its own name;
 * SoldGun is instead held inside a fixed area. OnMouseDown lifts the sprite's draw order, hints
 * the target at half alpha and pauses any tween. OnMouseDrag follows the pointer and checks for
 * completion, and OnMouseUp snaps the sprite back to its start position. On completion the
 * component strips itself and either calls BasketInn or BurstTrans on the InteriorRepairObj of
 * "Controller", or enables the target's tk2dButton.
 */
using System;
using UnityEngine;

/// <summary>
/// RequireComponent adds a BoxCollider when one is missing, and the OnMouse callbacks need a
/// collider to fire.
/// </summary>
[RequireComponent(typeof(BoxCollider))]

public class InteriorDrag : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    /// <summary>
    /// Local position captured in Start. OnMouseUp and OnEnableFalse2 snap back to it.
    /// </summary>
    public Vector3 Pos;
    public Vector3 cPos;
    public Vector3 gunPos;

    /// <summary>
    /// Original sorting order, restored after a drag lifts the sprite to 50.
    /// </summary>
    public int Sort;

    float distance;
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;
    float DropsVal;
    float soapVal;
    float cleanerVal;
    /// <summary>
    /// Solder progress for SoldGun. Each newly added InteriorDrag starts it at 0, so re-adding the
    /// component restarts the hold.
    /// </summary>
    float SoldVal;
    bool soapBool;
    int posState;
    // Use this for initialization
    void Start()
    {
        gunPos = new Vector3(0, -1.782f, 0);
        Pos = transform.localPosition;
        Sort = GetComponent<tk2dSprite>().SortingOrder;
        DropsVal = 0f;
        SoldVal = 0f;
        cleanerVal = 1f;
        soapVal = 1f;
        soapBool = false;
    }

    // Update is called once per frame
    void Update()
    {

    }



    void OnMouseDown()
    {
        // Offset between the object and the pointer's world point. It keeps the grab point under
        // the pointer while dragging.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
        if (gameObject.transform.name != "SoldGun")
        {
            GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
        }

        if (gameObject.transform.name == "SoldGun")
        {
            GameObject.Find("Indicators").transform.GetChild(1).gameObject.SetActive(true);
        }

        GameObject.Find("TouchSound").GetComponent<AudioSource>().Play();
              

        // Pausing any running tween stops it from moving the sprite against the drag. OnMouseUp
        // resumes it.
        iTween.Pause(gameObject);
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    public void OnEnableFalse()
    {

        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;


        // Destroy is deferred to the end of the frame, so the rest of OnMouseDrag keeps running
        // after this call.
        Destroy(gameObject.GetComponent<InteriorDrag>());
        Destroy(gameObject.GetComponent<selectEffect>());
        Destroy(gameObject.GetComponent<BoxCollider>());

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Unlike OnEnableFalse, this keeps the object active and returns it to Pos. It only strips the
    /// drag parts and stops tweens.
    /// </summary>
    public void OnEnableFalse2()
    {

        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        Destroy(gameObject.GetComponent<InteriorDrag>());
        iTween.Stop(gameObject);
        Destroy(gameObject.GetComponent<selectEffect>());
        Destroy(gameObject.GetComponent<BoxCollider>());
        gameObject.transform.localPosition = Pos;
    }

    void OnMouseDrag()
    {
        Vector3 curscreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curscreenPoint) + offset;
        // z is forced to 0 so the sprite stays on one plane.
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);
        if (posState == 0)
        {
            cPos = transform.position;
            posState = 1;
        }
        if (cPos != transform.position)
        {
            posState = 0;
        }
        if (gameObject.transform.name == "SoldGun")
        {
            // SoldGun only works inside a world-space box with x between -1.93 and -1.02 and y
            // between -0.91 and -0.25.
            if (gameObject.transform.position.x > -1.93f && gameObject.transform.position.y > -0.91f && gameObject.transform.position.x < -1.02f && gameObject.transform.position.y < -0.25f)
            {
                if (!GameObject.Find("SoldSound").GetComponent<AudioSource>().isPlaying)
                {
                    GameObject.Find("SoldSound").GetComponent<AudioSource>().Play();
                }
                gameObject.transform.GetChild(0).gameObject.SetActive(true);
                // OnMouseDrag fires every frame while the button is held, so at 0.2 per second the
                // value passes 0.9 after about 4.5 seconds inside the box. SoldVal is not reset on
                // leaving the box, so the time adds up across drags.
                SoldVal += 0.2f * Time.deltaTime;
                if (SoldVal > 0.9f)
                {
                    GameObject.Find("Controller").GetComponent<InteriorRepairObj>().BurstTrans(GameObject.Find("P" + gameObject.transform.name));
                    gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    OnEnableFalse2();
                    GameObject.Find("Indicators").transform.GetChild(1).gameObject.SetActive(false);
                    GameObject.Find("SoldSound").GetComponent<AudioSource>().Stop();
                }
            }
            else
            {
                GameObject.Find("SoldSound").GetComponent<AudioSource>().Stop();
                gameObject.transform.GetChild(0).gameObject.SetActive(false);
            }

        }

        else
        {

            // Every item except SoldGun needs a scene object named "P" plus its name. The item
            // counts as placed within 0.5 units of it.
            distance = Vector3.Distance(gameObject.transform.position, GameObject.Find("P" + gameObject.transform.name).transform.position);
            if (distance < 0.5f)
            {
                OnEnableFalse();

                GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                // Needle and ScreDiv hand off to a clickable target. Other items go to the basket,
                // and Transistor also makes SoldGun draggable again for a second solder.
                if (gameObject.transform.name == "Needle")
                {
                    GameObject.Find("PNeedle").GetComponent<tk2dButton>().enabled = true;
                    GameObject.Find("PNeedle").AddComponent<ScaleBtnEffect>();
                }
                else if (gameObject.transform.name == "ScreDiv")
                {
                    GameObject.Find("P" + gameObject.transform.name).AddComponent<ScaleBtnEffect>();
                    GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dButton>().enabled = true;
                }
                else
                {
                    GameObject.Find("Controller").GetComponent<InteriorRepairObj>().BasketInn(GameObject.Find("P" + gameObject.transform.name));
                    if (gameObject.transform.name == "Transistor")
                    {
                        GameObject.Find("SoldGun").AddComponent<InteriorDrag>();
                        GameObject.Find("SoldGun").AddComponent<ScaleBtnEffect>();
                    }
                }
            }
        }
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    void OnMouseUp()
    {
        Cursor.visible = true;
        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        gameObject.transform.localPosition = Pos;
        if (gameObject.transform.name != "SoldGun")
        {
            // The target goes back to fully transparent once the hint ends.
            GameObject.Find("P" + gameObject.transform.name).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
        }
        if (gameObject.transform.name == "SoldGun")
        {
            GameObject.Find("Indicators").transform.GetChild(1).gameObject.SetActive(false);
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            GameObject.Find("SoldSound").GetComponent<AudioSource>().Stop();
        }
        iTween.Resume(gameObject);
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
}
