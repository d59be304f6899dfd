using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KAToggleButton : KAButton
{
	public bool IsChecked() { throw new System.NotImplementedException(); }
	public void SetChecked(bool a0) { throw new System.NotImplementedException(); }
}
