/*
 * Loads a theme scene and checks its small scripts: who may take the checkpoint, that each
 * character shows exactly one of its two looks, the look direction, and the order of logged lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void CheckpointTakenByTheAIFailsNoOne()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start("CityTheme");
		Run.Do("enter checkpoint Player");
		Assert.True(Object.FindObjectOfType<followthecar>().isCarCrossd);
		Run.host.Start("CityTheme");
		// The checkpoint goes once the AI enters, so the Player entering afterwards leaves
		// isCarCrossd unset.
		Run.Do("enter checkpoint AI", "enter checkpoint Player");
		Assert.False(Run.Shown("checkpoint"));
		Assert.False(Object.FindObjectOfType<followthecar>().isCarCrossd);
	}

	[Fact]
	public void EachCharacterWearsOneOfTwoLooks()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start("CityTheme");
		Assert.NotEqual(Run.Shown("char1One"), Run.Shown("char1two"));
		Assert.NotEqual(Run.Shown("char2One"), Run.Shown("char2two"));
		Assert.NotEqual(Run.Shown("char3One"), Run.Shown("char3Two"));
	}

	[Fact]
	public void LookAtFacesItsTarget()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start("CityTheme");
		var forward = Run.host.Find("lookat").transform.forward;
		// The target (3, 0, 4) lies 5 from the origin, giving (0.6, 0, 0.8).
		Assert.Equal((0.6f, 0f, 0.8f), (forward.x, forward.y, forward.z));
	}

	[Fact]
	public void SortTestLogsTheSortedNumbersThenTheWidth()
	{
		if (Run.Elsewhere(this))
			return;
		Run.Start("CityTheme");
		var logs = Run.Lines.SkipWhile(l => l != "log: 3").Take(5);
		// The host's 42, 7, 19, 3 sorted, then the stub's screen width.
		Assert.Equal(new[] { "log: 3", "log: 7", "log: 19", "log: 42", "log: 1920" }, logs);
	}
}
