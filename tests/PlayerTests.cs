/*
 * Tests the player's movement, combat, scoring and HUD in the killMatch scene. xUnit builds a new
 * instance for every test, so each test starts from a freshly loaded scene with two frames already
 * run. Tests send simulated axes, buttons and bullet hits through Run. They then read positions,
 * GlobalValues counters, the drawn labels and Time.timeScale.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : Game
{
	/// <summary>
	/// Player1 is looked up again on every use, so after a respawn this points to the new clone.
	/// </summary>
	Transform One => Find("Player1(Clone)").transform;

	public PlayerTests()
	{
		Load("killMatch");
		Run("frames 2");
	}

	[Fact]
	public void MovesAlongItsFacingAndJumpsBackToItsFloor()
	{
		// One frame of Joy X1 at 6 turns the player by 90 degrees, since 2 gives 30 in the next
		// test, which is 15 per unit. The player then faces +x.
		Run("input Joy X1 6", "frames 1", "input Joy X1 0");
		Vector3 start = One.position;
		Run("input Vertical1 1", "frames 60", "input Vertical1 0", "frames 1");
		Vector3 moved = One.position - start;
		// Sixty frames of forward input move the player about 6 along x, which is roughly 0.1 per
		// frame, with no drift in y or z.
		Assert.InRange(moved.x, 5.9f, 6.1f);
		Assert.InRange(System.Math.Abs(moved.z) + System.Math.Abs(moved.y), 0, .01f);

		Vector3 floor = One.position;
		Run("input Jump1 1", "frames 1", "input Jump1 0", "frames 10");
		Assert.True(One.position.y > floor.y + 1);
		// In the air the controller ignores input and keeps the velocity it left the ground with.
		Run("input Vertical1 1", "frames 10");
		Assert.Equal(floor.x, One.position.x, 3);
		Run("input Vertical1 0", "frames 60");
		// After landing, the player's height must exactly equal the floor height it jumped from.
		Assert.Equal(floor.y, One.position.y);
	}

	[Fact]
	public void StickTurnsThePitchStopsAtMaximumAndEscapeLeavesForTheMenu()
	{
		Run("input Joy X1 2", "frames 1", "input Joy X1 0");
		Assert.Equal(30, One.localEulerAngles.y, 3);
		Run("input Joy Y1 1", "frames 20");
		// Twenty frames of upward stick would pitch further, but pitch stops at 60 degrees, which
		// Unity reports as 300.
		Assert.Equal(360 - 60, One.localEulerAngles.x, 3);

		// Time is stopped first so the test can show that Escape restores timeScale to 1 when it
		// loads the menu.
		Time.timeScale = 0;
		Run("input Escape 1", "frames 1");
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TenHitsKillAndCreditTheShooterWhileSlowHitsAndOwnBulletsDoNothing()
	{
		var player = Find("Player1(Clone)").GetComponent<Player1>();
		// Neither the hit with the extra argument 2 nor a hit from the player's own bullet costs
		// any health.
		Run("hit Player1(Clone) Bullet2 2", "hit Player1(Clone) Bullet1");
		Assert.Equal(100, player.health);
		for (int i = 0; i < 9; i++)
			Run("hit Player1(Clone) Bullet2");
		// Each counted hit removes 10, so nine hits take health from 100 to 10 and the player is
		// still alive.
		Assert.Equal(10, player.health);
		Assert.Equal(0, GlobalValues.deaths1);

		Run("hit Player1(Clone) Bullet2", "frames 1");
		Assert.Equal(1, GlobalValues.kills2);
		Assert.Equal(1, GlobalValues.deaths1);
		Assert.False(player);
		Assert.Equal(1, Count("Body(Clone)"));
		Assert.Equal(1, Count("Gun(Clone)"));
		Assert.Equal(3, Count("Shotgun"));
		Assert.Contains("Kills: 1", Labels);
	}

	[Fact]
	public void PlayerOtherThanOneWinsAtFiveKillsAndTimeStopsUntilEscape()
	{
		// Each round of ten hits kills Player1, and the two frames give it time to respawn before
		// the next round.
		for (int kill = 0; kill < 5; kill++)
		{
			for (int i = 0; i < 10; i++)
				Run("hit Player1(Clone) Bullet3");
			Run("frames 2");
		}
		Assert.Equal(5, GlobalValues.kills3);
		Assert.Contains("Player 3 Wins with 5 kills!", Labels);
		Assert.Equal(0, Time.timeScale);

		// Win labels are drawn for every player other than 1 whose kill counter is 5 or more, so
		// several can appear at once.
		GlobalValues.kills2 = GlobalValues.kills4 = 5;
		Run("frames 1");
		Assert.Contains("Player 2 Wins with 5 kills!", Labels);
		Assert.Contains("Player 4 Wins with 5 kills!", Labels);
		Assert.DoesNotContain(Labels, l => l.StartsWith("Player 1 Wins"));

		Run("input Escape 1", "frames 1");
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void EachHudSitsInItsOwnQuarter()
	{
		Color[] colours = { Color.red, Color.yellow, Color.green, Color.blue };
		for (int n = 0; n < 4; n++)
		{
			// HUD items are picked out by colour. Each player gets three labels followed by one
			// 32-pixel-wide texture, in that order.
			Drawn[] hud = Engine.drawn.Where(d => d.color.Equals(colours[n])).ToArray();
			Assert.Equal(new[] { "Health: 100", "Kills: 0", "Deaths: 0", null }, hud.Select(d => d.text));
			Assert.Equal(32, hud[3].texture.width);
			foreach (Drawn d in hud)
			{
				// An odd index puts the HUD in the right half and an index of 2 or more puts it in
				// the lower half. For example, n = 3 (blue) is right and lower.
				Assert.Equal(n % 2 == 1, d.rect.x >= Screen.width / 2);
				Assert.Equal(n >= 2, d.rect.y >= Screen.height / 2);
			}
		}
	}

	[Fact]
	public void PlayerBehaviourStartSetsBothHealthsTo100()
	{
		// The respawned player is copied from the prefab with these values, and its Start resets them.
		var prefab = Find("Maze").GetComponent<MazeGeneration>().PlayerOnePrefab.GetComponent<Player_Behaviour>();
		// The prefab's health is changed before the kill so that the respawned clone's 100 can
		// only come from its Start resetting the values.
		prefab.setTotalHealth(20);
		prefab.setCurrentHealth(5);
		for (int i = 0; i < 10; i++)
			Run("hit Player1(Clone) Bullet2");
		Run("frames 3");
		var behaviour = Find("Player1(Clone)").GetComponent<Player_Behaviour>();
		Assert.Equal(100, behaviour.getTotalHealth());
		Assert.Equal(100, behaviour.getCurrentHealth());
	}
}
