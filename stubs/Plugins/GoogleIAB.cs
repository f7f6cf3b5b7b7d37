// Stand-in for the Google Play billing plug-in (not its code). It answers unpaid: a purchase is
// logged and nothing is bought. Only a test's own call sets paid; then a purchase succeeds and
// raises purchaseSucceededEvent with the SKU.
using System;
using UnityEngine;

public class GoogleIAB
{
	public static bool paid;
	public static event Action<string> purchaseSucceededEvent;

	public static void purchaseProduct(string sku)
	{
		Debug.Log("purchase " + sku + (paid ? ": paid" : ": unpaid, nothing bought"));
		if (paid && purchaseSucceededEvent != null)
			purchaseSucceededEvent(sku);
	}
}
