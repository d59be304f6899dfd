/*
 * Trace letter UI that places each added widget at its anchor, on the "Cards" layer.
 */
using UnityEngine;

public class UiTraceLetters : KAUI
{
    public UIAnchor _Anchor;

    public override void AddWidget(KAWidget inItem)
    {
        base.AddWidget(inItem);
        inItem.transform.parent = _Anchor.transform;
        inItem.transform.localPosition = Vector3.zero;
        // The layer is set on the widget and all of its children.
        UtUtilities.SetLayerRecursively(inItem.gameObject, LayerMask.NameToLayer("Cards"));
    }
}
