/*
 * Checks the non-driving screens: the menu's saved defaults and buttons, the loading bar's
 * progress and hand-off, the store with GoogleIAB.paid off and on, and the settings buttons.
 * Purchases and external links are verified through lines in Game.log.
 */
using UnityEngine;
using Xunit;

/// <summary>Menu, Loading, Store and Settings.</summary>
public class ScreenTests : GameTest
{
	[Fact]
	public void MenuSavesDefaultsAndItsButtonsAct()
	{
		Game.Fresh();
		// No scene is loaded here, so these tests treat the scene Game.Fresh leaves as the menu.
		// The wait lets it save a LevelsUnlocked of 1 and a Score key.
		Game.Do("wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.True(PlayerPrefs.HasKey(gameEnum.Score));
		Game.Do("tap RemoveAd", "tap mgames", "tap rateUs");
		Assert.Contains("purchase " + Game.Sku(0) + ": unpaid", Game.log.ToString());
		Assert.Contains("more games", Game.log.ToString());
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Game.log.ToString());
		// The menu is reloaded before each tap because every button leaves it. PlayBtn routes
		// through Loading with TruckSelection as the next scene.
		foreach (var (button, scene) in new[] { ("SettingsBtn", "settingsnew"), ("store", "Store"), ("PlayBtn", "Loading") })
		{
			Game.Load("Menu");
			Game.Do("tap " + button, "wait 0.4");
			Assert.Equal(scene, Game.Scene);
		}
		Assert.Equal("TruckSelection", Loading.levelName);
	}

	[Fact]
	public void MenuKeepsSavedProgress()
	{
		Game.Fresh();
		PlayerPrefs.SetInt(gameEnum.Score, 700);
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 5);
		Game.Do("wait 0.1");
		Assert.Equal(700, PlayerPrefs.GetInt(gameEnum.Score));
		Assert.Equal(5, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}

	[Fact]
	public void LoadingBarFillsThenOpensItsScene()
	{
		Game.Fresh();
		Loading.levelName = "Store";
		Game.Load("Loading");
		Game.Do("wait 1");
		// The third figure of the drawn group rectangle grows with time. It starts with 2 after
		// one second and with 4 after three, and the target scene opens by seven seconds.
		Assert.Contains(GUI.drawn, d => d.StartsWith("group (448, 650, 2"));
		Game.Do("wait 2");
		Assert.Contains(GUI.drawn, d => d.StartsWith("group (448, 650, 4"));
		Game.Do("wait 4");
		Assert.Equal("Store", Game.Scene);
	}

	[Fact]
	public void StoreLocksAskForTheirProductsUnpaid()
	{
		Game.Fresh();
		Game.Load("Store");
		Game.Do("tap lock1", "tap lock2", "tap lock3", "tap lock4");
		string log = Game.log.ToString();
		int at = 0;
		// Locks 1 to 4 buy SKUs 0, 1, 3 and 2. Each search starts where the previous match was
		// found, so the purchases must appear in tap order.
		foreach (int sku in new[] { 0, 1, 3, 2 })
		{
			at = log.IndexOf("purchase " + Game.Sku(sku) + ": unpaid", at);
			Assert.True(at >= 0, "no unpaid purchase of SKU " + sku);
		}
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockAllBuses"));
		Game.Do("tap home");
		Assert.Equal("Menu", Game.Scene);
	}

	[Theory]
	[InlineData("lock1", "NoAdds", false, 1)]
	[InlineData("lock2", "UnlockAllBuses", true, 1)]
	[InlineData("lock4", "UnlockAllLevels", false, 10)]
	[InlineData("lock3", "UnlockAllBusAndLevel", true, 10)]
	public void PaidPurchaseUnlocksWhatItNamesAndHidesItsLock(string lockName, string flag, bool buses, int levels)
	{
		Game.Fresh();
		Game.Load("Store");
		// With paid set, the tapped lock's purchase completes instead of being logged as unpaid.
		GoogleIAB.paid = true;
		Game.Do("tap " + lockName);
		Assert.Equal(1, PlayerPrefs.GetInt(flag));
		// Bus2 and Bus5 show the bus unlocks. The level count is 10 when all levels unlock and
		// otherwise the fresh default of 1.
		Assert.Equal(buses ? 1 : 0, PlayerPrefs.GetInt("Bus2"));
		Assert.Equal(buses ? 1 : 0, PlayerPrefs.GetInt("Bus5"));
		Assert.Equal(levels, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Game.Load("Store");
		Game.Do("wait 0.1");
		Assert.Null(Game.Find(lockName));
		// After a reload the bought lock is hidden. lock1 stays visible unless it was the one
		// bought, even after the combined bundle.
		Assert.Equal(lockName != "lock1", Game.Find("lock1") != null);
	}

	[Fact]
	public void SettingsButtonsAndBack()
	{
		Game.Fresh();
		Game.Load("settingsnew");
		Game.Do("tap mgames");
		Assert.Contains("more games", Game.log.ToString());
		Game.Do("tap home");
		Assert.Equal("Menu", Game.Scene);
		Game.Load("settingsnew");
		// Escape leads to the same place as the home button.
		Game.Do("key Escape");
		Assert.Equal("Menu", Game.Scene);
	}
}
