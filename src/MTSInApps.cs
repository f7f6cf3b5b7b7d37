using UnityEngine;

/// <summary>
/// The in-app products, in the order the screens buy them: 0 no ads, 1 unlock all buses, 2 unlock
/// all levels, 3 unlock all levels and buses. A purchase that succeeds saves what it unlocks.
/// </summary>
public class MTSInApps
{
	public static MTSInApps Instance = new MTSInApps();

	public string[] allSkus = new string[] { "com.examplestudio.bussimulator3d.noads", "com.examplestudio.bussimulator3d.unlockallbus", "com.examplestudio.bussimulator3d.unlockalllevels", "com.examplestudio.bussimulator3d.unlockallbusandlevels" };

	private MTSInApps()
	{
		GoogleIAB.purchaseSucceededEvent += purchaseSucceeded;
	}

	private void purchaseSucceeded(string sku)
	{
		if (sku == allSkus[0])
		{
			PlayerPrefs.SetInt("NoAdds", 1);
		}
		if (sku == allSkus[3])
		{
			PlayerPrefs.SetInt("UnlockAllBusAndLevel", 1);
		}
		if (sku == allSkus[1] || sku == allSkus[3])
		{
			PlayerPrefs.SetInt("UnlockAllBuses", 1);
			PlayerPrefs.SetInt("Bus2", 1);
			PlayerPrefs.SetInt("Bus3", 1);
			PlayerPrefs.SetInt("Bus4", 1);
			PlayerPrefs.SetInt("Bus5", 1);
		}
		if (sku == allSkus[2] || sku == allSkus[3])
		{
			PlayerPrefs.SetInt("UnlockAllLevels", 1);
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 10);
		}
	}
}
