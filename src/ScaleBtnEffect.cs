using UnityEngine;

/// <summary>
/// Pulses a button or tool whose turn has come; removed with Destroy and iTween.Stop.
/// </summary>
public class ScaleBtnEffect : MonoBehaviour
{
    void Start()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", transform.localScale.x * 1.1f, "y", transform.localScale.y * 1.1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
    }
}
