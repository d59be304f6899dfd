using System;
using UnityEngine;

// Keeps no per-product data in memory here: Destroy has nothing to clear.
public class ProductData
{
	public static void Destroy() { }

	// The book's tutorials record completion under these keys (ABCTutorial, UiABCBook).
	public static void ResetTutorial()
	{
		PlayerPrefs.DeleteKey("ReadTutorialDone");
		PlayerPrefs.DeleteKey("LearnTutorialDone");
		PlayerPrefs.Save();
	}
}
