/*
 * Runs ObFloat on a bare object: from y 5 with distance 2 and speed 0.5 along y, the test expects
 * y 7 after one second of engine time and y 3 after two, with x kept at 1; the assembly attribute
 * stops tests from running in parallel, since they share static engine state.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BuildTests
{
	[Fact]
	public void ObFloatBobsAroundItsStartPosition()
	{
		Engine.Reset();
		GameObject lObject = new GameObject("Float");
		lObject.transform.position = new Vector3(1f, 5f, 0f);
		ObFloat lFloat = lObject.AddComponent<ObFloat>();
		lFloat._Speed = new Vector3(0f, 0.5f, 0f);
		lFloat._Distance = new Vector3(0f, 2f, 0f);

		Engine.Run(1f);
		Assert.Equal(7f, lObject.transform.position.y, 1);
		Assert.Equal(1f, lObject.transform.position.x, 3);
		Engine.Run(1f);
		Assert.Equal(3f, lObject.transform.position.y, 1);
	}
}
