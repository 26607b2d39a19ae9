/*
 * Lets the player drag this object onto a partner found by putting "P" before its name, and snaps
 * it there when it gets close enough. On press the partner turns half transparent and the object's
 * iTween animations pause. While dragging, coming within 0.5 world units of the partner makes the
 * partner opaque, raises MirrorObj.next and strips the drag components. On release the object goes
 * back to the local position read in Start and the partner is hidden. The down, move and up events
 * fire after each handler's own work.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]
public class MirrorDrag : MonoBehaviour
{

    public event Action ActionDownEvent;              // Событие, срабатывающее при первом касании
    public event Action ActionMoveEvent;              // Событие, срабатывающее при движении пальца по экрану
    public event Action ActionUpEvent;

    private Vector3 screenPoint;
    private Vector3 offset;
    public Vector3 Pos;
    public Vector3 cPos;
    public Vector3 gunPos;

    public int Sort;
    float distance;
    float DropsVal;
    float soapVal;
    float cleanerVal;
    float SoldVal;
    bool soapBool;
    int posState;
    void Start()
    {
        gunPos = new Vector3(0, -1.782f, 0);
        // Home position used by OnMouseUp and OnEnableFalse2; it is read once here, before any
        // drag.
        Pos = transform.localPosition;
        DropsVal = 0;
        SoldVal = 0;
        cleanerVal = 1;
        soapVal = 1;
        soapBool = false;
    }

    void Update()
    {
    }

    void OnMouseDown()
    {
        // Keeps the grab point under the pointer: this gap is added back on every drag frame, so
        // the object does not jump to centre itself on the pointer.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        GameObject.Find("P" + gameObject.transform.name).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        GameObject.Find("TouchSound").GetComponent<AudioSource>().Play();
        iTween.Pause(gameObject);

        if (ActionDownEvent != null)
            ActionDownEvent();

    }
    public void OnEnableFalse()
    {
        Destroy(gameObject.GetComponent<MirrorDrag>());
        Destroy(gameObject.GetComponent<ScaleBtnEffect>());
        Destroy(gameObject.GetComponent<BoxCollider>());
        gameObject.SetActive(false);
    }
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
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Z is forced to 0 so the dragged object stays in the sprite plane, whatever depth the
        // camera conversion returns.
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
        distance = Vector3.Distance(gameObject.transform.position, GameObject.Find("P" + gameObject.transform.name).transform.position);
        if (distance < 0.5f)
        {

            GameObject.Find("P" + gameObject.transform.name).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            // A snap raises this flag, and MirrorObj's Update picks it up on its next frame to
            // show the next button.
            MirrorObj.next = true;
            OnEnableFalse();

        }
        if (ActionMoveEvent != null)
            ActionMoveEvent();
    }

    void OnMouseUp()
    {
        Cursor.visible = true;

        gameObject.transform.localPosition = Pos;
        GameObject.Find("P" + gameObject.transform.name).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        iTween.Resume(gameObject);
        if (ActionUpEvent != null)
            ActionUpEvent();
    }
}
