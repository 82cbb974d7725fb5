/*
 * Checks that health kits and bullets add to the account and take their price from TotalCash. The
 * theory checks that 49 cash, below every first item on each tab, shows the dialogue and changes
 * nothing.
 */
using UnityEngine;
using Xunit;

public class StoreConsumablesTests : Scene
{
	public StoreConsumablesTests () : base("Store") {}

	[Fact]
	public void HealthKitsAndBulletsGoToTheAccountForTheirPrice ()
	{
		PlayerPrefs.SetInt("TotalCash", 500);
		StoreController s = StoreScene.Spawn<StoreController>();
		Host.Frame();
		s.HealthKitClicked();
		s.NextGun();
		Host.Run(0.3f);
		s.buyButtonPressed();
		// Kit 1 costs 400 and gives 25, so 10 + 25 = 35 kits and 500 − 400 = 100 cash.
		Assert.Equal((35, 100, "35"), (PlayerPrefs.GetInt("TotalHealthKits"), PlayerPrefs.GetInt("TotalCash"), s.accountHealthKits.text));
		s.BulletsClicked();
		s.buyButtonPressed();
		s.buyButtonPressed();
		// Bullet pack 0 costs 50 and gives 20, so two buys give 25 + 40 = 65 bullets and 100 − 100
		// = 0 cash.
		Assert.Equal((65, 0, "65"), (PlayerPrefs.GetInt("TotalBullets"), PlayerPrefs.GetInt("TotalCash"), s.accountBullets.text));
		Assert.False(s.buyDialogue.activeSelf);
	}

	[Theory]
	[InlineData(0, "Gun1Bought")]
	[InlineData(1, "Armour0Bought")]
	[InlineData(2, "HealthKit0Bought")]
	[InlineData(3, "Bullets0Bought")]
	public void NotEnoughCashShowsTheDialogueAndTakesAndGivesNothing (int tab, string boughtKey)
	{
		PlayerPrefs.SetInt("TotalCash", 49);
		StoreController s = StoreScene.Spawn<StoreController>();
		Host.Frame();
		// Items under test cost 500, 300, 100 and 50, all above 49.
		new System.Action[] { s.NextGun, s.ArmourClicked, s.HealthKitClicked, s.BulletsClicked }[tab]();
		Host.Run(0.3f);
		s.buyButtonPressed();
		Assert.True(s.buyDialogue.activeSelf);
		Assert.NotEqual("True", PlayerPrefs.GetString(boughtKey));
		Assert.Equal((49, 25, 10, 0), (PlayerPrefs.GetInt("TotalCash"), PlayerPrefs.GetInt("TotalBullets"), PlayerPrefs.GetInt("TotalHealthKits"), PlayerPrefs.GetInt("GunEquipped")));
	}
}
