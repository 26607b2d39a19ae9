/*
 * Spins this object about z at -500 degrees per second (20 × 25) while the Cars object still has
 * an iTween component.
 */
using UnityEngine;

public class PTyreRotate : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
        if (GameObject.Find("Cars").GetComponent<iTween>())
        {
            transform.Rotate(0, 0, -Time.deltaTime * 20 * 25);
        }
    }
}
