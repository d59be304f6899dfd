using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UiMoreGamesScreen : KAUI
{
	// A game of the list held down: an installed partner app starts, else the store opens.
	public void SelectedMoreGamesApp()
	{
		GameUtilities.LaunchHyperBlast();
	}
}
