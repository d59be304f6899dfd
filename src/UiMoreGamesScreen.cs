using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UiMoreGamesScreen : KAUI
{
	public void SelectedMoreGamesApp() { throw new System.NotImplementedException(); }
}
