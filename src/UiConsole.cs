using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UiConsole : MonoBehaviour
{
	public static void AddCommand(Command inCommand) { throw new System.NotImplementedException(); }
	public static void WriteLine(string a0) { throw new System.NotImplementedException(); }

	public class Command
	{
		public virtual void Execute(params string[] args) { }
		public virtual string Help() { throw new System.NotImplementedException(); }
		protected Command(string name) { throw new System.NotImplementedException(); }
	}
}
