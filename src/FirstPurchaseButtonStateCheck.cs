using UnityEngine;

/// <summary>
/// On a reward button of the first-purchase panel: shows whether the car or the map it grants,
/// found by index, is already owned.
/// </summary>
public class FirstPurchaseButtonStateCheck : MonoBehaviour
{
    public FirstPurchaseControl firstPurchaseControl;
    public bool isMap = false;
    public int index = 0;
    public GameObject owned;

    public void CheckState()
    {
        if (isMap)
            owned.SetActive(firstPurchaseControl.GetMapData(index).isunlcok);
        else
            owned.SetActive(firstPurchaseControl.GetCarData(index).isunlcok);
    }
}
