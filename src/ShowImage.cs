using UnityEngine;

/// <summary>
/// On the scene's Canvas: shows its image when the scene starts.
/// </summary>
public class ShowImage : MonoBehaviour
{
    public GameObject image;

    public void showimage()
    {
        image.SetActive(true);
    }
}
