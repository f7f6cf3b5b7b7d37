using UnityEngine;
using Xunit;

/// <summary>The garage (TruckSelection) and the level picker.</summary>
public class GarageTests : GameTest
{
	/// <summary>
	/// Fresh state with the score written before the garage loads, so the screen reads it on start;
	/// the short wait lets the first frames run.
	/// </summary>
	static void Garage(int score)
	{
		Game.Fresh();
		PlayerPrefs.SetInt(gameEnum.Score, score);
		Game.Load("TruckSelection");
		Game.Do("wait 0.1");
	}

	[Fact]
	public void ArrowsBrowseAndTheBusOnDisplayIsBoughtWithScore()
	{
		Garage(2500);
		// Two right taps move from Bus1 to Bus3, and only the bus on display exists in the scene.
		Game.Do("tap RightArrow", "tap RightArrow");
		Assert.Equal(2, SelectCar.clickCount);
		Assert.NotNull(Game.Find("Bus3"));
		Assert.Null(Game.Find("Bus1"));
		// Bus3 costs 2000 here: 2500 - 2000 = 500 left, and the score label is redrawn with the
		// new total.
		Game.Do("tap lock3");
		Assert.Equal(500, PlayerPrefs.GetInt(gameEnum.Score));
		Assert.Equal(1, PlayerPrefs.GetInt("Bus3"));
		Assert.Null(Game.Find("lock3"));
		Assert.Contains(GUI.drawn, d => d.StartsWith("label") && d.EndsWith(" 500"));
		// GoogleIAB.paid is left unset, so the request is logged as unpaid and nothing unlocks.
		Game.Do("tap UnlockAllBus");
		Assert.Contains("purchase " + Game.Sku(1) + ": unpaid", Game.log.ToString());
		Game.Do("tap bus3");
		Assert.Equal("Loading", Game.Scene);
		Assert.Equal("LEVELSELECTION", Loading.levelName);
		// Coming back to the garage after choosing a bus shows the share button.
		Game.Load("TruckSelection");
		Game.Do("wait 0.1");
		Assert.NotNull(Game.Find("fbshare"));
	}

	[Fact]
	public void LockAnswersOnlyForTheBusOnDisplayAndSendsShortPlayersToStore()
	{
		Garage(1000);
		// Bus1 is on display, so tapping Bus2's lock does nothing.
		Game.Do("tap lock2");
		Assert.Equal("TruckSelection", Game.Scene);
		Assert.Equal(0, PlayerPrefs.GetInt("Bus2"));
		Garage(1000);
		// Bus2 costs exactly 1000: a score of 1000 buys it down to 0, while 999 goes to the Store
		// without buying.
		Game.Do("tap RightArrow", "tap lock2");
		Assert.Equal(0, PlayerPrefs.GetInt(gameEnum.Score));
		Assert.Equal(1, PlayerPrefs.GetInt("Bus2"));
		Garage(999);
		Game.Do("tap RightArrow", "tap lock2");
		Assert.Equal("Store", Game.Scene);
		Assert.Equal(0, PlayerPrefs.GetInt("Bus2"));
	}

	[Fact]
	public void UnlockPopupComesEveryThirdVisitUntilOwned()
	{
		Game.Fresh();
		// The visit counter is static and survives earlier tests, so it is reset before counting.
		TruckSelectionButtons.unlockBusCount = 0;
		for (int visit = 1; visit <= 3; visit++)
		{
			Game.Load("TruckSelection");
			Game.Do("wait 0.1");
			Assert.Equal(visit == 3, MobileNativeDialog.open != null);
		}
		Game.Do("answer YES");
		Assert.Contains("purchase " + Game.Sku(1) + ": unpaid", Game.log.ToString());
		// Owning all buses stops the popup and hides the unlock-all button.
		PlayerPrefs.SetInt("UnlockAllBuses", 1);
		for (int visit = 1; visit <= 3; visit++)
		{
			Game.Load("TruckSelection");
			Game.Do("wait 0.1");
			Assert.Null(MobileNativeDialog.open);
		}
		Assert.Null(Game.Find("UnlockAllBus"));
	}

	[Fact]
	public void LevelPickerOpensUnlockedTilesOnly()
	{
		Game.Fresh();
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 3);
		Game.Load("LEVELSELECTION");
		Game.Do("wait 0.1");
		Assert.Equal("unlock", Game.Find("Level3").renderer.material.mainTexture.name);
		Assert.Equal("lock", Game.Find("Level4").renderer.material.mainTexture.name);
		Game.Do("tap Level4", "tap unlockAllLevel");
		Assert.Equal("LEVELSELECTION", Game.Scene);
		Assert.Contains("purchase " + Game.Sku(2) + ": unpaid", Game.log.ToString());
		Game.Do("tap Level3");
		Assert.Equal("Loading", Game.Scene);
		Assert.Equal("LEVEL3", Loading.levelName);
		Game.Load("LEVELSELECTION");
		Game.Do("key Escape");
		Assert.Equal("TruckSelection", Game.Scene);
	}

	[Fact]
	public void LevelPickerPopupEveryThirdVisitBuysAllLevels()
	{
		Game.Fresh();
		// The level picker's counter is not reset here, so the first popup may come on any of the
		// first three visits.
		int visits = 0;
		do
		{
			Game.Load("LEVELSELECTION");
			Game.Do("wait 0.1");
			visits++;
		} while (MobileNativeDialog.open == null && visits <= 3);
		Assert.True(visits <= 3);
		Game.Do("answer YES");
		Assert.Contains("purchase " + Game.Sku(2) + ": unpaid", Game.log.ToString());
		// After the popup is answered the count starts again, so the next popup comes on the third
		// visit.
		for (visits = 1; visits <= 3; visits++)
		{
			Game.Load("LEVELSELECTION");
			Game.Do("wait 0.1");
			Assert.Equal(visits == 3, MobileNativeDialog.open != null);
		}
	}
}
