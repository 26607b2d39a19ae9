// Stand-in for the 2D Toolkit (tk2d) plug-in: sprites keep a colour and a sorting order, the clipped
// sprite a clip rectangle, and a button sends its message when clicked; no drawing.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);
    public int SortingOrder;
}

public class tk2dClippedSprite : MonoBehaviour
{
    public Rect ClipRect = new Rect(0, 0, 1, 1);
}

[RequireComponent(typeof(BoxCollider))]
public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName;
    // The 1-based number that car and bar buttons pass on; 0 sends none.
    public int number;

    void OnMouseUpAsButton()
    {
        if (enabled && targetObject)
        {
            if (number == 0)
            {
                targetObject.SendMessage(messageName);
            }
            else
            {
                targetObject.SendMessage(messageName, number);
            }
        }
    }
}
