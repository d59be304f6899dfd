using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// A text entry widget: its text is its label's text.
public class KAEditBox : KAWidget
{
	// 0: no limit.
	public int _MaxCharacterCount;

	// Typed text, as NGUI's UICamera sends it to the selected input; cut at _MaxCharacterCount.
	void OnInput(string inText)
	{
		if (!IsInputAllowed())
			return;
		string text = (GetText() ?? "") + inText;
		if (_MaxCharacterCount > 0 && text.Length > _MaxCharacterCount)
			text = text.Substring(0, _MaxCharacterCount);
		SetText(text);
	}
}
