/*
 * Lets the player drag a washing tool (shower, sponge or cleaner, told apart by the GameObject's
 * name) over the car, and fades groups of sprites in or out while the tool stays inside a fixed
 * rectangle. OnMouseDown stores the grab offset and raises the sprite. OnMouseDrag moves the
 * object and runs the tool's effect each frame; when a fade completes, it removes this component
 * and enables the next tool button. OnMouseUp puts the object back where it sat when Start ran.
 * Progress is kept in per-component fields, in GameManager.Instance.SoapVal and in the static
 * SaloonObj.next flag.
 */
using UnityEngine;
using System;

/// <summary>
/// OnMouseDown, OnMouseDrag and OnMouseUp only reach objects that have a collider, so the
/// BoxCollider is required.
/// </summary>
[RequireComponent(typeof(BoxCollider))]

public class SaloonDrag : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;
    /// <summary>
    /// Pos is the local position captured in Start and restored on release. cPos is the reference
    /// position that the posState movement check compares against.
    /// </summary>
    public  Vector3 Pos, cPos;
    /// <summary>
    /// The sprite's own sorting order, saved so it can be restored after the drag lifts the sprite
    /// to 50.
    /// </summary>
    public int Sort;
    /// <summary>
    /// DropsVal is the Drops alpha, rising from 0 to 1 under the shower. soapVal starts at 1 and is
    /// written as the Soap alpha while rinsing. cleanerVal starts at 1 and is written as the Drops
    /// alpha as it falls.
    /// </summary>
    float distance, DropsVal, soapVal, cleanerVal;
    /// <summary>
    /// Set when this shower pass found visible soap to rinse; at the end of the pass it chooses
    /// between the Cleaner and Sponge buttons.
    /// </summary>
    bool soapBool;
    public event Action ActionDownEvent, ActionMoveEvent, ActionUpEvent;
    /// <summary>
    /// A two-step movement detector: 0 means take a new cPos, and 1 means wait until the object
    /// leaves cPos.
    /// </summary>
    int posState;
    void Start()
    {
        Pos = transform.localPosition;
        Sort = GetComponent<tk2dSprite>().SortingOrder;
        DropsVal = 0.0f;
        cleanerVal = soapVal = 1.0f;
        soapBool = false;
    }


    void Update()
    {
    }

    void OnMouseDown()//mouse Dowm for setting the offset position
    {
        // The offset keeps the point that was grabbed under the pointer, so the object does not
        // jump to centre itself on the cursor.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        gameObject.GetComponent<tk2dSprite>().SortingOrder = 50;
        GameObject.Find("TouchSound").GetComponent<AudioSource>().Play();
        // Tweens on this object are paused so they do not fight the drag; OnMouseUp resumes them.
        iTween.Pause(gameObject);
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    public void OnEnableFalse()
    {
        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        // Destroy takes effect at the end of the frame, so the rest of this method and of the
        // calling OnMouseDrag still run. After that, no more drag events reach this tool until
        // Adding attaches a new SaloonDrag, which starts with fresh field values.
        Destroy(gameObject.GetComponent<SaloonDrag>());
        gameObject.transform.localPosition = new Vector2(3.80809f, -4.4181f);
        GameObject.Find("SpraySound").GetComponent<AudioSource>().Stop();
        GameObject.Find("RubSound").GetComponent<AudioSource>().Stop();
    }

    void OnMouseDrag()//mouse drag for setting the object on it's touch position 
    {
        Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
        // Z is forced to 0 so the tool stays on the sprite plane, whatever the camera conversion
        // returns.
        gameObject.transform.position = new Vector3(currentPosition.x, currentPosition.y, 0.0f);
        // Trace: when posState is 0, this frame stores cPos and sets posState to 1. A later frame
        // that finds the object moved resets it to 0, and the rub branches run on that frame. So
        // rubbing advances at most every other drag frame and stops while the pointer is held
        // still.
        if (posState == 0)
        {
            cPos = transform.position;
            posState = 1;
        }
        if (cPos != transform.position)
        {
            posState = 0;
        }
        // The tool only acts while its world position is strictly inside x -4.76..3.39 and y
        // -2.46..1.47.
        if (gameObject.transform.position.x > -4.76f &&
            gameObject.transform.position.y > -2.46f &&
            gameObject.transform.position.x < 3.39f &&
            gameObject.transform.position.y < 1.47f)
        {
            if (transform.name == "Sponge" && !GameObject.Find("RubSound").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("RubSound").GetComponent<AudioSource>().Play();
            }

            if (transform.name == "Shower")
            {
                gameObject.transform.GetChild(0).gameObject.SetActive(true);
                if(!GameObject.Find("SpraySound").GetComponent<AudioSource>().isPlaying)
                {
                    GameObject.Find("SpraySound").GetComponent<AudioSource>().Play();
                }
                // At 0.14 per second, the drops need about 7.1 seconds of spraying inside the
                // rectangle to reach full alpha.
                if (DropsVal < 1.0f)
                {
                    DropsVal += (0.14f) * Time.deltaTime;
                    for (int i = 0; i < GameObject.Find("Drops").transform.childCount; i++)
                    {
                        GameObject.Find("Drops").transform.GetChild(i).GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1.0f, DropsVal);
                    }
                    // The first Soap sprite's alpha acts as the "soap present" test. Rinsing
                    // writes soapVal to every Soap child, so at 0.2 per second the test fails
                    // after about 5 seconds, before the drops are full.
                    if (GameObject.Find("Soap").transform.GetChild(0).GetComponent<tk2dSprite>().color.a > 0.0f)
                    {
                        soapBool = true;
                        soapVal -= (0.2f) * Time.deltaTime;
                        for (int j = 0; j < GameObject.Find("Soap").transform.childCount; j++)
                        {
                            GameObject.Find("Soap").transform.GetChild(j).GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1.0f, soapVal);
                        }
                    }
                }
                else
                {
                    // Completion: this tool is released, its spray is hidden, and a random
                    // celebration effect and task sound play.
                    OnEnableFalse();
                    DropsVal = 0.0f;
                    gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
                    GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
                    GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
                    // If no soap was rinsed, this was the first pass, so the sponge comes next;
                    // otherwise the cleaner comes next.
                    if (!soapBool)
                    {
                        GameObject.Find("SpongeBtn").GetComponent<tk2dButton>().enabled = true;
                        GameObject.Find("SpongeBtn").AddComponent<ScaleBtnEffect>();
                    }
                    else
                    {
                        GameObject.Find("CleanerBtn").GetComponent<tk2dButton>().enabled = true;
                        GameObject.Find("CleanerBtn").AddComponent<ScaleBtnEffect>();
                    }
                }

            }
            else if (transform.name == "Cleaner" && posState == 0)
            {
                if (!GameObject.Find("RubSound").GetComponent<AudioSource>().isPlaying)
                {
                    GameObject.Find("RubSound").GetComponent<AudioSource>().Play();
                }

                // At 0.15 per second, and only on frames where posState is 0, the cleaner needs at
                // least about 6.7 seconds of moving strokes.
                if (cleanerVal > 0.0f)
                {
                    cleanerVal -= (0.15f) * Time.deltaTime;
                    for (int i = 0; i < GameObject.Find("Drops").transform.childCount; i++)
                    {
                        GameObject.Find("Drops").transform.GetChild(i).GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1.0f, cleanerVal);
                    }
                }
                else
                {
                    OnEnableFalse();
                    // SaloonObj.Update picks this flag up on its next frame and slides in the Next
                    // button.
                    SaloonObj.next = true;
                }
            }
            else if (transform.name == "Sponge" && posState == 0)
            {
                // SoapVal is shared through GameManager; SaloonObj.Start resets it to 0 at scene
                // start.
                if (GameManager.Instance.SoapVal < 1.0f)
                {
                    // Soap goes on at 0.2 per second, the rate at which the shower rinses it off.
                    GameManager.Instance.SoapVal += (0.2f) * Time.deltaTime;
                    for (int j = 0; j < GameObject.Find("Soap").transform.childCount; j++)
                    {
                        GameObject.Find("Soap").transform.GetChild(j).GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1.0f, GameManager.Instance.SoapVal);
                    }
                }
                else
                {
                    // The second shower pass finds the soap and rinses it off.
                    OnEnableFalse();
                    GameObject.Find("WaterBtn").GetComponent<tk2dButton>().enabled = true;
                    GameObject.Find("WaterBtn").AddComponent<ScaleBtnEffect>();
                }
            }
        }
        else
        {
            // Leaving the rectangle switches the spray and its sound off; the tool resumes as soon
            // as it re-enters.
            if (transform.name == "Shower")
            {
                gameObject.transform.GetChild(0).gameObject.SetActive(false);
                GameObject.Find("SpraySound").GetComponent<AudioSource>().Stop();
            }
            GameObject.Find("RubSound").GetComponent<AudioSource>().Stop();
        }
        // This is raised on every drag frame after the tool logic, including the frame in which
        // the component was scheduled for destruction.
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    void OnMouseUp()//when mouse released set the default position
    {
        Cursor.visible = true;
        gameObject.GetComponent<tk2dSprite>().SortingOrder = Sort;
        // This returns the tool to the position recorded in Start, so where a tool rests depends
        // on where it stood when its SaloonDrag was added.
        gameObject.transform.localPosition = Pos;
        if (transform.name == "Shower")
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            GameObject.Find("SpraySound").GetComponent<AudioSource>().Stop();
        }
        GameObject.Find("RubSound").GetComponent<AudioSource>().Stop();

        iTween.Resume(gameObject);
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }

}
