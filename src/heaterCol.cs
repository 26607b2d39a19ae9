using System.Collections;
using System.Collections.Generic;
using UnityEngine;
 
/// <summary>
/// Fades the puncture while the heater stays in contact, then closes the tyre panel.
/// </summary>
public class heaterCol : MonoBehaviour
{
    float punctureVal;
    bool done;
	// Use this for initialization
	void Start ()
    {
        punctureVal = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Unity runs OnTriggerStay as a coroutine when it returns IEnumerator; only fading is per
    /// contact frame.
    /// </summary>
    IEnumerator OnTriggerStay(Collider Col)
    {
        
        if (Col.transform.name == "PPuncture")
        {
            if (punctureVal > 0)
            {
                // At 0.15 per second, alpha drops from 1 to 0 in about 6.7 s of contact.
                punctureVal -= 0.15f * Time.deltaTime;
                Col.transform.gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, punctureVal);
            }
            else if (!done)
            {
                // Contact can continue after alpha hits zero; only its first frame closes the panel.
                done = true;
                RepairTyreObj.next = true;
                iTween.ScaleTo(GameObject.Find("TyreRepair"), iTween.Hash("x", 0f, "y", 0f, "speed", 2.5f, "delay", 0f, "easetype", iTween.EaseType.spring));
                yield return new WaitForSeconds(0.5f);
                GameObject.Find("Gun").SetActive(false);
                GameObject.Find("TyreRepair").SetActive(false);
            }
        }
    }
}
