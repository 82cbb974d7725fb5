// Stand-in for the in-app billing plug-in (INAPP): billing never finishes initialising and every purchase is declined, so nothing is ever credited.
using System.Collections.Generic;
using UnityEngine;

public class INAPP : MonoBehaviour
{
	/// <summary>
	/// Every purchase asked for and declined, oldest first, for the host to read.
	/// </summary>
	public readonly List<string> declined = new List<string> ();

	public void BuyConsumableSmallCoins ()
	{
		Decline ("Small Coins");
	}

	public void BuyConsumableMediumCoins ()
	{
		Decline ("Medium Coins");
	}

	public void BuyConsumableLargeCoins ()
	{
		Decline ("Large Coins");
	}

	public void BuyNonConsumableRemoveAds ()
	{
		Decline ("Remove Ads");
	}

	void Decline (string product)
	{
		declined.Add (product);
		Debug.Log ("INAPP: purchase of " + product + " declined: billing is not initialized.");
	}
}
