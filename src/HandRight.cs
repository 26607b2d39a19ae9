using UnityEngine;

public class HandRight : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        // Sways 0.1 units left of its start and back forever as a hint.
        iTween.MoveTo(gameObject, iTween.Hash("x", gameObject.transform.localPosition.x - 0.1f, "speed", 0.15f, "islocal", true, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
