using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The same message box; with _DestroyAfterUse it goes away after a button click.
public class UiGenericDBNGUI : KAUiGenericDB
{
	public bool _DestroyAfterUse;

	public override void OnClick(KAWidget inWidget)
	{
		base.OnClick(inWidget);
		if (_DestroyAfterUse && GetButtonMessage(inWidget) != null)
		{
			KAUI.RemoveExclusive(this);
			Destroy(gameObject);
		}
	}
}
