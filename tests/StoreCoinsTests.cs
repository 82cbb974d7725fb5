/*
 * With StoreController.Is_INAPP_ON cleared, buying a coin pack turns billing on and shows the info
 * box and processing indicator. After 10 s without initialising it shows the failure, turns
 * billing off and clears the flag, and the info box goes 3 s later.
 */
using UnityEngine;
using UnityEngine.Analytics.Experimental;
using Xunit;

public class StoreCoinsTests : Scene
{
	public StoreCoinsTests () : base("Store") {}

	[Fact]
	public void BillingStartsFailsToInitialiseAndDeclinesTheCurrentPack ()
	{
		StoreController.Is_INAPP_ON = false;
		StoreController s = StoreScene.Spawn<StoreController>();
		Host.Frame();
		s.CoinsClicked();
		s.buyButtonPressed();
		Assert.True(StoreController.Is_INAPP_ON && s.inAppScript.gameObject.activeSelf && s.IAP_InfoBox.activeSelf && s.processingRequest.activeSelf);
		Host.Run(9.9f);
		Assert.False(s.InitializeFailedGO.activeSelf);
		Host.Run(0.2f);
		Assert.True(s.InitializeFailedGO.activeSelf && !s.processingRequest.activeSelf && !s.inAppScript.gameObject.activeSelf && !StoreController.Is_INAPP_ON);
		Host.Run(3);
		Assert.False(s.IAP_InfoBox.activeSelf);

		s.buyButtonPressed();
		s.NextGun();
		Host.Run(0.3f);
		s.buyButtonPressed();
		// Only the pack current at the last press, index 1, is declined, and no failure shows in
		// the next 10 s.
		Assert.Equal(new[] { "Medium Coins" }, s.inAppScript.declined);
		Assert.Contains("StoreItemClick: Premium, Medium Coins Btn Click, Medium Coins", AnalyticsEvent.Sent);
		Assert.False(s.IAP_InfoBox.activeSelf);
		Host.Run(10);
		Assert.False(s.InitializeFailedGO.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCash"));
	}
}
