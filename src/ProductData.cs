using System;
using UnityEngine;

// Keeps no per-product data in memory here: Destroy has nothing to clear.
public class ProductData
{
	public static void Destroy() { }

	// The tutorials record completion under these keys (ABCTutorial, UiABCBook; the book's
	// InteractiveTutManager under its view's _PlayedKey).
	public static void ResetTutorial()
	{
		PlayerPrefs.DeleteKey("ABCBookTutorialPlayed");
		PlayerPrefs.DeleteKey("ReadTutorialDone");
		PlayerPrefs.DeleteKey("LearnTutorialDone");
		PlayerPrefs.Save();
	}
}
