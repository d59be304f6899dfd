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
			Vector2 lBy = new Vector2(Number(lDelta[0]), Number(lDelta[1]));
			if (Engine.FindActive(lArg) == null && FindItem(lArg) != null) DragItem(FindItem(lArg), lBy);
			else Engine.Drag(Find(lArg), lBy);
			break;
		case "hold":
			if (lWords.Length < 3)
			{
				Engine.SetMouseButton(0, true);
				Engine.Run(Number(lArg));
				Engine.SetMouseButton(0, false);
				break;
			}
			GameObject lHeld = Find(lArg);
			if (!lHeld) break;
			lHeld.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			Engine.Run(Number(lWords[2]));
			if (lHeld) lHeld.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			break;
		case "key":
			KeyCode lKey;
			if (Enum.TryParse(lArg, true, out lKey) && Enum.IsDefined(typeof(KeyCode), lKey)) Engine.Key(lKey);
			else Debug.LogError("no key named " + lArg);
			break;
		case "tilt":
			string[] lTilt = inLine.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			Input.acceleration = new Vector3(Number(lTilt[1]), Number(lTilt[2]), Number(lTilt[3]));
			break;
		case "type": Find(lArg).SendMessage("OnInput", lWords.Length > 2 ? lWords[2] : "", SendMessageOptions.RequireReceiver); break;
		case "wait": Engine.Run(Number(lArg)); break;
		case "console": UiConsole.ExecuteLine(inLine.Trim().Substring(lWords[0].Length)); break;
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
			// The tap lands on what is drawn on top: a shown child widget laid over the object (a lock on a letter).
			foreach (Transform lChild in lObject.transform)
				if (lChild.localPosition == Vector3.zero && lChild.GetComponent<KAWidget>() != null && Visible(lChild.gameObject)) { lObject = lChild.gameObject; break; }
			Engine.Click(lObject);
			return;
		}
		UiItem lItem = FindItem(inName);
		if (lItem == null)
		{
			Debug.LogError("nothing to click named " + inName);
			return;
		}
		MoveMouse(lItem, Vector2.zero);
		Engine.SetMouseButton(0, true);
		Engine.Step();
		Engine.SetMouseButton(0, false);
		Engine.Step();
	}

	// The first item of that name on screen (it and the items above it visible) in a visible UiInterface.
	static UiItem FindItem(string inName)
	{
		foreach (GameObject lGO in Engine.ActiveObjects())
			foreach (UiInterface lUi in lGO.GetComponents<UiInterface>())
				for (int i = 0; lUi._Visible && i < lUi.GetNumItems(); i++)
				{
					UiItem lItem = FindShown(lUi._Items[i], inName);
					if (lItem != null) return lItem;
				}
		return null;
	}

	static UiItem FindShown(UiItem inItem, string inName)
	{
		if (!inItem.IsVisible()) return null;
		if (inItem.GetName() == inName) return inItem;
		foreach (UiItem lChild in inItem._Children)
		{
			UiItem lFound = FindShown(lChild, inName);
			if (lFound != null) return lFound;
		}
		return null;
	}

	// The mouse on the item's middle moved by inBy (item pixels, y down); Input counts y up.
	static void MoveMouse(UiItem inItem, Vector2 inBy)
	{
		Vector2 lAt = inItem.GetScreenPosition() + inBy + (inItem._CenterReg ? Vector2.zero : inItem.GetSize() / 2);
		Input.mousePosition = new Vector3(lAt.x, Screen.height - lAt.y, 0);
	}

	// The mouse pressed on the item, moved by inBy in three frames, let go a frame later.
	static void DragItem(UiItem inItem, Vector2 inBy)
	{
		MoveMouse(inItem, Vector2.zero);
		Vector3 lFrom = Input.mousePosition;
		Engine.SetMouseButton(0, true);
		for (int i = 1; i <= 3; i++)
		{
			Engine.Step();
			Input.mousePosition = lFrom + new Vector3(inBy.x, -inBy.y, 0) * i / 3;
		}
		Engine.Step();
		Engine.SetMouseButton(0, false);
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
				KAWidget lKAWidget = lGO.GetComponent<KAWidget>();
				Texture lTexture = lKAWidget != null ? lKAWidget.GetTexture() : null;
				Debug.Log("show " + lGO.name + (lLabel != null ? " \"" + lLabel.text + "\"" : "") + (lTexture != null ? " tex:" + lTexture.name : ""));
				break;
			}
			foreach (UiInterface lUi in lGO.GetComponents<UiInterface>())
			{
				if (!lUi._Visible) continue;
				for (int i = 0; i < lUi.GetNumItems(); i++) ShowItem(lUi._Items[i]);
			}
		}
		foreach (string lLabel in Engine.Labels()) Debug.Log("show label \"" + lLabel + "\"");
	}

	// A visible item (with its picture when that is named otherwise) and its visible children.
	static void ShowItem(UiItem inItem)
	{
		if (!inItem.IsVisible()) return;
		Texture lTex = inItem.GetTexture();
		string lShown = (lTex != null && lTex.name != "" && lTex.name != inItem.GetName()) ? " <" + lTex.name + ">" : "";
		Debug.Log("show " + inItem.GetName() + lShown + (string.IsNullOrEmpty(inItem._Text) ? "" : " \"" + inItem._Text + "\""));
		foreach (UiItem lChild in inItem._Children) ShowItem(lChild);
	}
}
