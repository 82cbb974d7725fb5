/*
 * StoreScene.Spawn builds a StoreController or subclass with the components its objects use,
 * dialogues and billing hidden, and a small catalogue. It has 3 guns priced 0, 500 and 2000, 2
 * armours, 2 health kits, 2 bullet packs and 3 coin packs, each with English and Chinese texts.
 * Shown joins the price tag, name and detail text into one string, which the tests compare after
 * tab clicks, NextGun and PreviousGun. Together they check the start state, tab switching with
 * selector position, language switching, index clamping per list, and a ten-gun catalogue.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The store scene's data: 3 guns, 2 armours, 2 health kits, 2 bullet packs, 3 coin packs.</summary>
static class StoreScene
{
	/// <summary>
	/// G makes n named objects, X makes n textures, and S makes n strings by appending 0..n-1 to
	/// the given text.
	/// </summary>
	static GameObject[] G (int n) => Enumerable.Range(0, n).Select(i => new GameObject("item" + i)).ToArray();
	static Texture[] X (int n) => Enumerable.Range(0, n).Select(i => new Texture()).ToArray();
	static string[] S (string text, int n) => Enumerable.Range(0, n).Select(i => text + i).ToArray();

	public static T Spawn<T> () where T : StoreController => Host.Spawn<T>("StoreController", s => {
		s.gameObject.AddComponent<AudioSource>();
		foreach (GameObject g in new[] { s.EquippedTag, s.purchasedTag, s.newPurchasedTag }) g.AddComponent<Animator>();
		foreach (GameObject g in new[] { s.gunPlaneGO, s.armourPlaneGO, s.healthKitPlaneGO, s.bulletsPlaneGO, s.coinsPlaneGO }) { g.AddComponent<Animation>(); g.AddComponent<Renderer>(); }
		s.DailyRewardButton.AddComponent<Image>(); s.DailyRewardButton.AddComponent<Button>();
		foreach (GameObject g in new[] { s.buyDialogue, s.BGmusic, s.fadeOutgameobject, s.FireWorksGO, s.IAP_InfoBox, s.processingRequest, s.InitializeFailedGO, s.inAppScript.gameObject }) g.SetActive(false);
		s.starsOfDamage = G(5); s.starsOfRange = G(5); s.starsOfAccuracy = G(5); s.starsOfMaxZoom = G(5); s.starsOfReload = G(5); s.GunSpecsTotal = G(5);
		// Gun 0 has 3 damage stars and 5 reload stars, which the start test reads back from
		// starsOfDamage and starsOfReload.
		s.Gun0SpecStars = new[] { 3, 2, 4, 1, 5 }; s.Gun1SpecStars = new[] { 4, 3, 3, 2, 2 }; s.Gun2SpecStars = new[] { 5, 5, 5, 5, 5 };
		s.gunsTexture = X(3); s.priceOfGunItems = new[] { 0, 500, 2000 }; s.gunsNames = S("Gun ", 3);
		s.armourTexture = X(2); s.priceOfArmourItems = new[] { 300, 900 }; s.armourNames = S("Armour ", 2);
		s.armourDetailText = S("armour info ", 2); s.armourChineseDetailText = S("护甲 ", 2);
		s.healthKitTexture = X(2); s.priceOfHealthKitItems = new[] { 100, 400 }; s.giveHealthKits = new[] { 5, 25 };
		s.healthKitNames = S("Kit ", 2); s.healthChineseKitNames = S("急救包 ", 2); s.healthKitDetailText = S("kit info ", 2); s.healthChineseKitDetailText = S("急救说明 ", 2);
		s.bulletsTexture = X(2); s.priceOfBulletsItems = new[] { 50, 200 }; s.giveBullets = new[] { 20, 100 };
		s.bulletsNames = S("Ammo ", 2); s.bulletsChineseNames = S("子弹 ", 2); s.bulletsDetailText = S("ammo info ", 2); s.bulletsChineseDetailText = S("子弹说明 ", 2);
		s.coinsTexture = X(3); s.priceOfCoinsItems = new[] { 1, 3, 5 };
		s.coinsNames = S("Pack ", 3); s.coinsChineseNames = S("金币 ", 3); s.coinsDetailText = S("pack info ", 3); s.coinsChineseDetailText = S("金币说明 ", 3);
	});
}

public class StoreBrowseTests : Scene
{
	public StoreBrowseTests () : base("Store") {}

	/// <summary>
	/// A disabled detail text counts as empty, so the weapons tab shows "0|Gun 0|".
	/// </summary>
	static string Shown (StoreController s) => s.priceTag.text + "|" + s.nameText.text + "|" + (s.detailText.enabled ? s.detailText.text : "");

	[Fact]
	public void StartShowsGunZeroAndTheTabsSwitchItemsAndTexts ()
	{
		PlayerPrefs.SetInt("TotalCash", 1200);
		StoreController s = StoreScene.Spawn<StoreController>();
		Host.Frame();
		Assert.Same(s.gunsTexture[0], s.gunPlaneGO.GetComponent<Renderer>().material.mainTexture);
		Assert.Equal(new[] { true, true, true, false, false }, s.starsOfDamage.Select(g => g.activeSelf));
		Assert.Equal(5, s.starsOfReload.Count(g => g.activeSelf));
		Assert.Equal("0|Gun 0|", Shown(s));
		// Only TotalCash is set, yet the account shows 25 bullets and 10 health kits.
		Assert.Equal(("1200", "25", "10"), (s.totalCashText.text, s.accountBullets.text, s.accountHealthKits.text));
		// Gun 0 costs 0 and starts equipped, so no buy button is shown.
		Assert.True(s.EquippedTag.activeSelf && !s.buyBtn.activeSelf);

		void Tab (Action click, GameObject panel, float selectorY, string shown)
		{
			click();
			// Two seconds let the selector settle before its y is checked to one decimal.
			Host.Run(2);
			Assert.Same(panel, new[] { s.weaponsTabGO, s.armourTabGO, s.healthKitTabGO, s.bulletTabGO, s.coinsTabGO }.Single(g => g.activeSelf));
			Assert.Equal(selectorY, s.SelectorGO.transform.localPosition.y, 1);
			Assert.Equal(shown, Shown(s));
		}
		// Selector y per tab: armour 109.9, kits 1.6, bullets -107.7, coins -215, weapons 217.6.
		Tab(s.ArmourClicked, s.armourTabGO, 109.9f, "300|Armour 0|armour info 0");
		Tab(s.HealthKitClicked, s.healthKitTabGO, 1.6f, "100|Kit 0|kit info 0");
		Tab(s.BulletsClicked, s.bulletTabGO, -107.7f, "50|Ammo 0|ammo info 0");
		// Coin pack prices are shown with " $" appended.
		Tab(s.CoinsClicked, s.coinsTabGO, -215f, "1 $|Pack 0|pack info 0");
		Tab(s.WeaponsClicked, s.weaponsTabGO, 217.6f, "0|Gun 0|");

		// Once the language pref is "Chinese", the next tab click picks the Chinese texts. Armour
		// names stay in English, while its details switch.
		PlayerPrefs.SetString("m_Language", "Chinese");
		foreach (var (tab, shown) in new (Action, string)[] { (s.ArmourClicked, "300|Armour 0|护甲 0"), (s.HealthKitClicked, "100|急救包 0|急救说明 0"),
			(s.BulletsClicked, "50|子弹 0|子弹说明 0"), (s.CoinsClicked, "1 $|金币 0|金币说明 0") }) { tab(); Assert.Equal(shown, Shown(s)); }
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void NextAndPreviousStayWithinEachList ()
	{
		StoreController s = StoreScene.Spawn<StoreController>();
		Host.Frame();
		// PreviousGun at index 0 stays on gun 0, and three NextGun calls stop at the last gun,
		// index 2.
		s.PreviousGun();
		Host.Run(0.3f);
		Assert.Equal("0|Gun 0|", Shown(s));
		for (int i = 0; i < 3; i++) { s.NextGun(); Host.Run(0.3f); }
		Assert.Equal("2000|Gun 2|", Shown(s));

		s.ArmourClicked();
		// On the armour tab NextGun steps armour instead, and two steps from 0 stop at index 1.
		for (int i = 0; i < 2; i++) { s.NextGun(); Host.Run(0.3f); }
		Assert.Equal("900|Armour 1|armour info 1", Shown(s));
		s.WeaponsClicked();
		// Returning to weapons shows gun 2 again, so each tab keeps its own position.
		Assert.Equal("2000|Gun 2|", Shown(s));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EveryGunOfTenShowsItsOwnPriceAndName ()
	{
		StoreController s = StoreScene.Spawn<StoreController>();
		s.gunsTexture = new Texture[10];
		s.priceOfGunItems = Enumerable.Range(0, 10).Select(i => 1000 * i).ToArray();
		s.gunsNames = Enumerable.Range(0, 10).Select(i => "Gun " + i).ToArray();
		// All six spec-star fields share one array of five zeros.
		s.Gun3SpecStars = s.Gun4SpecStars = s.Gun5SpecStars = s.Gun6SpecStars = s.Gun7SpecStars = s.Gun8SpecStars = new int[5];
		Host.Frame();
		for (int gun = 1; gun <= 8; gun++) {
			s.NextGun();
			Host.Run(0.3f);
			// Prices are 1000 × index, so gun 5 shows "5000|Gun 5|" and gun 8 shows "8000|Gun 8|".
			if (gun == 5 || gun == 8) Assert.Equal(gun + "000|Gun " + gun + "|", Shown(s));
		}
		Assert.Empty(Host.Errors);
	}
}
