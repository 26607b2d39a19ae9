using UnityEngine;

/// <summary>
/// On the tyre panel: RepairTyreObj enables it once the panel is in and calls Adding, which hands
/// out the next tool; heaterCol on the gun does the mending.
/// </summary>
public class TyreRepairObj : MonoBehaviour
{
    public GameObject[] Drag;
    public int c = -1;

    public void Adding()
    {
        c++;
        Drag[c].SetActive(true);
        Drag[c].AddComponent<DentRepairDrag>();
        Drag[c].AddComponent<ScaleBtnEffect>();
    }
}
