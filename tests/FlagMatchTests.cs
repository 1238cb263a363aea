/*
 * Drives the flag match with the example's commands and checks scoring while the flag is held, the
 * win at 59, Escape back to the menu, and when the flag stays or falls free.
 */
using UnityEngine;
using Xunit;

public class FlagMatchTests : Game
{
	public FlagMatchTests()
	{
		Load("flagMatch");
		Run("frames 2");
	}

	[Fact]
	public void HeldFlagScoresOneASecondUntilPartedAndWinsAt59AndEscapeLeavesTimeRunning()
	{
		GameObject flag = GameObject.FindWithTag("Flag");
		// At the stub's fixed step of 1/60 s, 60 frames make one second.
		Run("hit Player2(Clone) Flag", "frames 60");
		Assert.Same(Find("Player2(Clone)").transform, flag.transform.parent);
		Assert.Equal(1, GlobalValues.score2, 3);

		Run("part Player2(Clone) Flag", "frames 60");
		Assert.Equal(1, GlobalValues.score2, 3);
		// Each of the other players stops scoring too once its contact with the flag ends.
		foreach (int n in new[] { 1, 3, 4 })
			Run($"hit Player{n}(Clone) Flag", "frames 60", $"part Player{n}(Clone) Flag", "frames 60");
		foreach (float score in new[] { GlobalValues.score1, GlobalValues.score3, GlobalValues.score4 })
			Assert.Equal(1, score, 3);

		// Score 2 starts at 1; 3470 frames bring it near 58.83, below 59, and 12 more near 59.03.
		Run("hit Player2(Clone) Flag", "frames 3470");
		Assert.DoesNotContain(Labels, l => l.StartsWith("Player 2 Wins"));
		Run("frames 12");
		Assert.Contains("Player 2 Wins with 60 seconds!", Labels);
		Assert.Equal(0, Time.timeScale);

		GlobalValues.score3 = GlobalValues.score4 = 59;
		Run("frames 1");
		Assert.Contains("Player 3 Wins with 59 seconds!", Labels);
		Assert.Contains("Player 4 Wins with 59 seconds!", Labels);

		Run("input Escape 1", "frames 1");
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SlowTouchLeavesTheFlagAndACarrierThatDiesDropsIt()
	{
		GameObject flag = GameObject.FindWithTag("Flag");
		// A relative speed of 2 rather than the default 10 is the slow touch.
		Run("hit Player4(Clone) Flag 2");
		Assert.Null(flag.transform.parent);

		Run("hit Player4(Clone) Flag");
		for (int i = 0; i < 10; i++)
			Run("hit Player4(Clone) Bullet1");
		Run("frames 1");
		Assert.True(flag);
		Assert.Null(flag.transform.parent);
		Assert.Equal(1, GlobalValues.kills1);
	}
}
