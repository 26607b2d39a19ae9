/*
 * Car selection screen. startRotate turns its object by -30 degrees per second about Z, Escape
 * returns to the main menu, and CarClick stores the chosen car and opens the washing scene.
 */
using UnityEngine;
using DG.Tweening;

public class startRotate : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        transform.Rotate(0, 0, -Time.deltaTime * 30.0f);
    }
}
public class selectEffect : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
public class SelectionObj : MonoBehaviour
{
    void Start()
    {
        GameManager.Instance.carNmbr = 0;
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("1Mainmenu");
        }
    }

    public void CarClick(int i)
    {
        // Buttons pass 1-based numbers, so a value of 1 selects child 0 of Cars in later scenes.
        GameManager.Instance.carNmbr = i-1;
        Application.LoadLevel("3Washing");
        TsAdsManager.ShowAdmobInterstitial();
    }
}
