/*
 * Tests the level-complete screen through one shared setup. The setup seeds a score of 100 and an
 * unlock count, sets the level number and elapsed time the screen reads, and loads the screen. The
 * tests then check the saved total, the unlock count, which star is shown for the time, and where
 * each button leads.
 */
using UnityEngine;
using Xunit;

/// <summary>The level-complete screen: grading, saving, and its buttons.</summary>
public class LevelCompleteTests : GameTest
{
	/// <summary>
	/// The seeds come after Game.Fresh and before the load. The short wait lets the scene run
	/// before callers read PlayerPrefs.
	/// </summary>
	static void Complete(int level, float seconds, int unlocked)
	{
		Game.Fresh();
		PlayerPrefs.SetInt(gameEnum.Score, 100);
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, unlocked);
		JControlledCar.currentlevel = level;
		JControlledCar.timeseconds = seconds;
		Game.Load("levelcomplete");
		Game.Do("wait 0.1");
	}

	[Fact]
	public void SavesTheTotalUnlocksTheNextLevelAndItsButtonsAct()
	{
		// 150 seconds earns 300 points, like 180 in GradesByTime, so 100 + 300 = 400. Finishing
		// level 3 with 3 unlocked raises the count to 4.
		Complete(3, 150f, 3);
		Assert.Equal(400, PlayerPrefs.GetInt(gameEnum.Score));
		Assert.Equal(4, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Game.Do("wait 1.5", "tap mgames", "tap fb");
		Assert.Contains("ads for the levelcomplete page", Game.log.ToString());
		Assert.Contains("more games", Game.log.ToString());
		Assert.Contains("share", Game.log.ToString());
		Game.Do("tap retry", "wait 0.4");
		Assert.Equal("Loading", Game.Scene);
		Assert.Equal("LEVEL3", Loading.levelName);
		Game.Load("levelcomplete");
		Game.Do("wait 0.1", "tap home", "wait 0.4");
		Assert.Equal("Menu", Game.Scene);
	}

	[Fact]
	public void NextGoesThroughTheGarageToTheNextLevel()
	{
		Complete(3, 90f, 3);
		Game.Do("tap nextlevel", "wait 0.4");
		Assert.Equal("Loading", Game.Scene);
		Game.Do("wait 7");
		Assert.Equal("TruckSelection", Game.Scene);
		Game.Do("tap bus1");
		Assert.Equal("LEVEL4", Game.Scene);
	}

	[Theory]
	[InlineData(100f, 500, "3star")]
	[InlineData(180f, 300, "2star")]
	[InlineData(181f, 200, "1star")]
	public void GradesByTime(float seconds, int score, string star)
	{
		// Per the data rows, 100 seconds adds 500, 180 adds 300 and 181 adds only 200. By 1.6
		// seconds, the matching star sits at x 0.42.
		Complete(2, seconds, 2);
		Assert.Equal(100 + score, PlayerPrefs.GetInt(gameEnum.Score));
		Game.Do("wait 1.6");
		Assert.Equal(0.42f, Game.Find(star).transform.position.x, 3);
	}

	[Fact]
	public void ReplayKeepsTheHigherUnlock()
	{
		// Finishing level 1 with 6 already unlocked must not lower the stored count.
		Complete(1, 50f, 6);
		Assert.Equal(6, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}
}
