/*
 * On trigger, calls the hosting web page's SwitchProductGroup function with _ProductGroupID when
 * it is positive.
 */
using UnityEngine;

public class CoProductSwitcher : MonoBehaviour
{
    public int _ProductGroupID = 0;

    private void OnTrigger()
    {
        if (_ProductGroupID > 0) Application.ExternalCall("SwitchProductGroup", _ProductGroupID);
    }
}
