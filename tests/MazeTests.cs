/*
 * Loads the match scenes, steps frames with Run and checks the generated maze by counting and
 * locating its cloned objects. Each test loads its own scene. The flag test reseeds Unity's random
 * generator before every load, so that across six seeds the flag must land at each of the three
 * storey heights.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MazeTests : Game
{
	[Fact]
	public void KillMatchBuildsThreeStoreysAndPlacesThePlayersOnSpawns()
	{
		Load("killMatch");
		Run("frames 2");
		var maze = Find("Maze").GetComponent<MazeGeneration>();
		Assert.Equal(2 * maze.NumberOfStairs, Count("Stair(Clone)"));
		// Crates and barrels are checked only as a combined total, so any split between the two
		// kinds passes as long as the sum is six times TrashCount.
		Assert.Equal(6 * maze.TrashCount, Count("Crate(Clone)") + Count("Barrel(Clone)"));
		Assert.True(Count("Floor(Clone)") > 0 && Count("Wall(Clone)") > 0 && Count("Post(Clone)") > 0);
		Assert.Null(GameObject.FindWithTag("Flag"));
		var floors = Engine.Scene.Where(g => g.name == "Floor(Clone)").Select(g => g.transform.position.y).Distinct();
		// Subset only requires that these four floor heights are present, so extra heights would
		// still pass. The heights are 7.5 apart, for example 7.4 = -0.1 + 7.5.
		Assert.Subset(new[] { -.1f, 7.4f, 14.9f, 22.4f }.ToHashSet(), floors.ToHashSet());
		for (int n = 1; n <= 4; n++)
		{
			Assert.Equal(1, Count("Player" + n + "(Clone)"));
			Assert.Contains(Find("Player" + n + "(Clone)").transform.position.y, SpawnHeights);
		}
	}

	[Fact]
	public void FlagLandsOnceOnEachOfTheThreeStoreysOverSeeds()
	{
		var heights = new System.Collections.Generic.HashSet<float>();
		for (int seed = 1; seed <= 6; seed++)
		{
			// The seed is set before Load so that the generation in the first frame depends only
			// on it.
			UnityEngine.Random.seed = seed;
			Load("flagMatch");
			Run("frames 1");
			GameObject[] flags = Engine.Scene.Where(g => g.tag == "Flag").ToArray();
			Assert.Single(flags);
			heights.Add(flags[0].transform.position.y);
		}
		// Sorting the collected heights lets one ordered comparison prove that the flag sat on
		// every storey and on no other height. Each height is 4.6 above one of the three lower
		// floors, for example 4.5 = -0.1 + 4.6.
		Assert.Equal(new[] { 4.5f, 12, 19.5f }, heights.OrderBy(h => h));
	}

	[Fact]
	public void DestroyedPlayerIsBackAtASpawnWithinTwoFrames()
	{
		Load("killMatch");
		Run("frames 2");
		GameObject before = Find("Player3(Clone)");
		Object.Destroy(before);
		Run("frames 2");
		GameObject after = Find("Player3(Clone)");
		// A destroyed Unity object converts to false, so this shows that the old clone is gone and
		// a new one with the same name was created.
		Assert.False(before);
		Assert.True(after);
		Assert.Contains(after.transform.position.y, SpawnHeights);
		// The respawn x has to be an odd multiple of 5. For example, x = 15 gives 20 % 10 = 0, and
		// x = -15 gives -10 % 10, which is still zero.
		Assert.Equal(0, (after.transform.position.x + 5) % 10);
	}

	[Fact]
	public void NoFloorIsLaidOverAStairSoItsHoleStaysOpen()
	{
		Load("killMatch");
		Run("frames 1");
		var floors = Engine.Scene.Where(g => g.name == "Floor(Clone)").Select(g => g.transform.position).ToList();
		foreach (GameObject stair in Engine.Scene.Where(g => g.name == "Stair(Clone)"))
		{
			Vector3 s = stair.transform.position;
			// A stair below y 5 climbs from the ground storey, so its opening is in the 7.4 floor.
			// Every other stair is checked against the 14.9 floor.
			float above = s.y < 5 ? 7.4f : 14.9f;
			Assert.DoesNotContain(floors, f => f.x == s.x && f.z == s.z && System.Math.Abs(f.y - above) < .01f);
			// The same x and z must still have a floor below the stair, so only the floor above is
			// left out.
			Assert.Contains(floors, f => f.x == s.x && f.z == s.z && f.y < s.y);
		}
	}
}
