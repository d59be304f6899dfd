using System.IO;
using UnityEngine;
using Xunit;

// Issue 13: components that no level of the game holds, each started on a view written for the test.
public class ScriptsTests
{
	// Starts the engine on the view, as `dotnet run --project example FILE` does.
	static void Load(string inView)
	{
		string lFile = Path.Combine(Path.GetTempPath(), "abcbook-tests", "view" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.GetDirectoryName(lFile));
		File.WriteAllText(lFile, inView);
		Engine.Reset();
		Game.Lines.Clear();
		Engine.Output = Game.Lines.Add;
		Engine.LoadFirstLevel(lFile);
		Engine.Step();
	}

	static Transform Find(string inName) { return Engine.FindActive(inName).transform; }

	[Fact]
	public void PopFadeInScalesAndFadesByItsKeysThenCompletes()
	{
		Load("object Panel\n\tcomponent PopFadeIn\n\tobject Icon\n\t\tcomponent UISprite\n");
		Game.Do("wait 0.1");
		Assert.InRange(Find("Panel").localScale.x, 0.6f, 0.7f);
		Assert.InRange(Find("Icon").GetComponent<UISprite>().color.a, 0.5f, 0.6f);
		Game.Do("wait 0.2");
		Assert.InRange(Find("Panel").localScale.x, 1.05f, 1.15f);
		Assert.False(Game.Printed("PopFadeIn complete on Panel"));
		Game.Do("wait 0.2");
		Assert.Equal(1f, Find("Panel").localScale.x, 3);
		Assert.True(Game.Printed("PopFadeIn complete on Panel"));
	}
}
