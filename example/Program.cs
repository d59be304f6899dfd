using System;
using System.Globalization;
using UnityEngine;

// The host's part: starts the engine stand-in on the first level and feeds it one command a line.
public static class Program
{
	public const string FirstLevel = "Launch";

	public static int Main(string[] args)
	{
		Engine.Reset();
		Engine.LoadFirstLevel(args.Length > 0 ? args[0] : FirstLevel);
		Engine.Step();
		string lLine;
		while ((lLine = Console.ReadLine()) != null && Command(lLine)) { }
		Engine.Quit();
		return 0;
	}

	// Runs one command and a frame after it; false on quit.
	public static bool Command(string inLine)
	{
		string[] lWords = inLine.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (lWords.Length == 0) return true;
		string lArg = lWords.Length > 1 ? lWords[1] : "";
		switch (lWords[0])
		{
		case "quit": return false;
		case "click": Click(lArg); break;
		case "drag":
			string[] lDelta = lWords[2].Split(' ');
			Engine.Drag(Find(lArg), new Vector2(Number(lDelta[0]), Number(lDelta[1])));
			break;
		case "key": Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), lArg, true)); break;
		case "type": Find(lArg).SendMessage("OnInput", lWords.Length > 2 ? lWords[2] : "", SendMessageOptions.RequireReceiver); break;
		case "wait": Engine.Run(Number(lArg)); break;
		case "open": UnityEngine.Object.Instantiate(Resources.Load(lArg)).name = lArg; break;
		case "show": Show(); break;
		default: Debug.LogError("unknown command: " + inLine); break;
		}
		Engine.Step();
		return true;
	}

	static float Number(string inText) { return float.Parse(inText, CultureInfo.InvariantCulture); }

	static GameObject Find(string inName)
	{
		GameObject lObject = Engine.FindActive(inName);
		if (lObject == null) Debug.LogError("no active object " + inName);
		return lObject;
	}

	// A widget on screen gets the toolkit camera's messages; else an old-GUI item under the mouse.
	static void Click(string inName)
	{
		GameObject lObject = Engine.FindActive(inName);
		// Of two objects with that name (a hidden dialog's button and a shown one's), the shown one.
		if (lObject != null && !Visible(lObject)) lObject = Engine.ActiveObjects().Find(g => g.name == inName && Visible(g)) ?? lObject;
		if (lObject != null && Visible(lObject))
		{
			Engine.Click(lObject);
			return;
		}
		foreach (GameObject lGO in Engine.ActiveObjects())
		{
			foreach (UiInterface lUi in lGO.GetComponents<UiInterface>())
			{
				UiItem lItem = lUi._Visible ? lUi.FindItem(inName) : null;
				if (lItem == null || !lItem.IsVisible()) continue;
				Input.mousePosition = lItem.GetPosition();
				Engine.SetMouseButton(0, true);
				Engine.Step();
				Engine.SetMouseButton(0, false);
				Engine.Step();
				return;
			}
		}
		Debug.LogError("nothing to click named " + inName);
	}

	static bool Visible(GameObject inObject)
	{
		UIWidget[] lWidgets = inObject.GetComponents<UIWidget>();
		if (lWidgets.Length == 0) return true;
		foreach (UIWidget lWidget in lWidgets) if (lWidget.enabled) return true;
		return false;
	}

	// The screen as text: each active object with a widget on screen, and the visible old-GUI items.
	static void Show()
	{
		foreach (GameObject lGO in Engine.ActiveObjects())
		{
			foreach (UIWidget lWidget in lGO.GetComponents<UIWidget>())
			{
				UILabel lLabel = lWidget as UILabel;
				if (!lWidget.enabled || (lLabel != null && string.IsNullOrEmpty(lLabel.text))) continue;
				Debug.Log("show " + lGO.name + (lLabel != null ? " \"" + lLabel.text + "\"" : ""));
				break;
			}
			foreach (UiInterface lUi in lGO.GetComponents<UiInterface>())
			{
				if (!lUi._Visible) continue;
				for (int i = 0; i < lUi.GetNumItems(); i++)
				{
					UiItem lItem = lUi._Items[i];
					if (lItem.IsVisible()) Debug.Log("show " + lItem.GetName() + (string.IsNullOrEmpty(lItem._Text) ? "" : " \"" + lItem._Text + "\""));
				}
			}
		}
	}
}
