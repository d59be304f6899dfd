using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TraceTests
{
	// The title, then the trace mode on a letter (as the book's trace button opens it).
	static UiTraceMode Open(char inLetter)
	{
		Game.Start();
		Game.Do("wait 2");
		UiTraceMode._StartLetterCode = inLetter;
		Application.LoadLevel("TraceMode");
		Game.Do("wait 1");
		return Engine.FindActive("PfUiTraceMode").GetComponent<UiTraceMode>();
	}

	static TraceData Saved(char inLetter)
	{
		PairData.Load(GameSettings.pInstance._PairDataID, null, null);
		TraceHistory lHistory = UtSerialization.DeserializeXML<TraceHistory>(GameSettings.pInstance.pPairData.GetValue("TraceHistory"));
		return lHistory._TraceData.Find(d => d._Letter == inLetter);
	}

	[Fact]
	public void TracingAOneStrokeLetterRecordsItAndMovesOn()
	{
		Open('B');
		Assert.True(Game.Printed("sound MarkerAppear on DEFAULT_POOL"));
		Game.Do("wait 3", "drag StartMarker 0 -200", "wait 1");
		Assert.True(Game.Printed("sound LetterBVO on VO_Pool"));
		TraceData lData = Saved('B');
		Assert.Equal(1, lData._Count);
		Assert.Equal(1, lData._NumTraceModesCompleted);
		Assert.Equal(new List<TraceMode> { TraceMode.BOUNCING_STICKERS }, lData._Last3ModesPlayed);
		Game.Do("wait 5");
		Assert.Equal("C", Engine.FindActive("UpperCase").GetComponent<UILabel>().text);
	}
}
