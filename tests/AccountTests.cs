using System.IO;
using UnityEngine;
using Xunit;

public class AccountTests
{
	[Fact]
	public void ConsoleRunsTheCommandNamedByTheLineElseListsTheCommands()
	{
		Game.Start();
		Game.Do("wait 2", "console Tutorial Reset");
		Assert.True(Game.Printed("--- Tutorial play status reset."));
		Assert.Equal("Reset", PlayerPrefs.GetString("ResetTutorial"));

		Game.Do("console Tutorial");
		Assert.True(Game.Printed("Add Money <amount> - adds amount to the current total"));
		Assert.True(Game.Printed("Tutorial Reset"));
	}
}
