using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The debug console: commands registered by name, a typed line runs the one whose name it starts with.
public class UiConsole : MonoBehaviour
{
	private static List<Command> mCommands = new List<Command>();

	// A command added again under the same name (its owner started again) replaces the old one.
	public static void AddCommand(Command inCommand)
	{
		mCommands.RemoveAll(c => string.Equals(c.pName, inCommand.pName, StringComparison.OrdinalIgnoreCase));
		mCommands.Add(inCommand);
	}

	public static void WriteLine(string inLine)
	{
		Debug.Log(inLine);
	}

	// A typed line: the longest command name that the line starts with as whole words, the rest are its arguments.
	public static void ExecuteLine(string inLine)
	{
		string line = inLine.Trim();
		Command found = null;
		foreach (Command c in mCommands)
		{
			bool match = line.Equals(c.pName, StringComparison.OrdinalIgnoreCase)
				|| line.StartsWith(c.pName + " ", StringComparison.OrdinalIgnoreCase);
			if (match && (found == null || c.pName.Length > found.pName.Length))
				found = c;
		}
		if (found == null)
		{
			WriteLine("Unknown command: " + line);
			foreach (Command c in mCommands)
				WriteLine(c.Help());
			return;
		}
		found.Execute(line.Substring(found.pName.Length).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
	}

	public class Command
	{
		public string pName { get; private set; }

		public virtual void Execute(params string[] args) { }
		public virtual string Help() { return pName; }
		protected Command(string name) { pName = name; }
	}
}
