using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class RandomSequence
{
	// inCount different numbers from inMin up to (not including) inMax, in random order, leaving out inExclude.
	public static List<int> Range(int inMin, int inMax, int inCount, int inExclude)
	{
		List<int> numbers = new List<int>();
		for (int i = inMin; i < inMax; i++)
		{
			if (i != inExclude)
				numbers.Add(i);
		}
		UtUtilities.Shuffle<int>(ref numbers);
		return numbers.GetRange(0, Mathf.Min(inCount, numbers.Count));
	}
}
