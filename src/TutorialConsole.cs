/*
 * Registers a "Tutorial Reset" console command that resets tutorial progress through ProductData
 * and stores "Reset" under the ResetTutorial preference key.
 */
using UnityEngine;

public class TutorialConsole : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		UiConsole.AddCommand(new ResetTutorials());
	}
	
	class ResetTutorials : UiConsole.Command
	{
		public ResetTutorials()
			: base("Tutorial Reset")
		{
		}

		public override string Help()
		{
			return "Tutorial Reset";
		}

		/// <summary>
		/// Any arguments are ignored.
		/// </summary>
		public override void Execute(string[] args)
		{
			UiConsole.WriteLine("--- Tutorial play status reset.");
			ProductData.ResetTutorial();
			PlayerPrefs.SetString("ResetTutorial", "Reset");
		}
	}
}
