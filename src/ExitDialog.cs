using UnityEngine;

/// <summary>
/// In the main menu: the back key shows the exit dialog while exitcheck allows it; the privacy
/// notice clears it while it is open.
/// </summary>
public class ExitDialog : MonoBehaviour
{
    public static bool exitcheck = true;
    public GameObject dialog;

    void Update()
    {
        if (exitcheck && Input.GetKey(KeyCode.Escape))
        {
            dialog.SetActive(true);
        }
    }
}
