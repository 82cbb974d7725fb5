/*
 * Checks buying with store cash and the not-enough-cash dialogue. MouseUp creates an object named
 * after a dialogue button, adds the given button component and sends it OnMouseUp. The button's
 * name then decides whether the dialogue just closes or switches to the coins tab. The same
 * dialogue flow is repeated with JetStoreController and GObuttons_jet.
 */
using UnityEngine;
using UnityEngine.Analytics.Experimental;
using Xunit;

public class StoreBuyingTests : Scene
{
	public StoreBuyingTests () : base("Store") {}

	static void MouseUp<T> (string button) where T : MonoBehaviour => new GameObject(button).AddComponent<T>().SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);

	[Fact]
	public void EnoughCashBuysAndEquipsElseTheDialogueShowsAndItsButtonsWork ()
	{
		PlayerPrefs.SetInt("TotalCash", 800);
		StoreController s = StoreScene.Spawn<StoreController>();
		Host.Frame();
		s.NextGun();
		Host.Run(0.3f);
		s.buyButtonPressed();
		// Gun 1 costs 500, so 800 − 500 leaves 300, and the gun becomes the equipped one.
		Assert.Equal(("True", 300, 1), (PlayerPrefs.GetString("Gun1Bought"), PlayerPrefs.GetInt("TotalCash"), PlayerPrefs.GetInt("GunEquipped")));
		Assert.True(s.EquippedTag.activeSelf && !s.buyBtn.activeSelf && !s.buyDialogue.activeSelf);
		Assert.Contains("ItemAcquired: Soft, Gun Purchase, 500, Gun 1", AnalyticsEvent.Sent);

		s.ArmourClicked();
		s.buyButtonPressed();
		// Armour 0 costs 300, which leaves 0 cash and equips armour 0.
		Assert.Equal(("True", 0, 0), (PlayerPrefs.GetString("Armour0Bought"), PlayerPrefs.GetInt("TotalCash"), PlayerPrefs.GetInt("ArmourEquipped")));
		Assert.True(s.EquippedTag.activeSelf);

		s.WeaponsClicked();
		s.NextGun();
		Host.Run(0.3f);
		s.buyButtonPressed();
		Assert.True(s.buyDialogue.activeSelf);
		MouseUp<GObuttons>("CancelBtn");
		Assert.False(s.buyDialogue.activeSelf);
		s.buyButtonPressed();
		MouseUp<GObuttons>("GetCoinsBtn");
		Assert.True(!s.buyDialogue.activeSelf && s.coinsTabGO.activeSelf && !s.weaponsTabGO.activeSelf);
		// Gun 2 at 2000 was never bought: its key is still unset and cash stays 0.
		Assert.Equal(("", 0), (PlayerPrefs.GetString("Gun2Bought"), PlayerPrefs.GetInt("TotalCash")));

		Host.Reset("Store");
		s = StoreScene.Spawn<JetStoreController>();
		Host.Frame();
		s.ArmourClicked();
		s.buyButtonPressed();
		Assert.True(s.buyDialogue.activeSelf);
		MouseUp<GObuttons_jet>("CancelBtn");
		Assert.False(s.buyDialogue.activeSelf);
		MouseUp<GObuttons_jet>("GetCoinsBtn");
		Assert.True(s.coinsTabGO.activeSelf);
		Assert.Empty(Host.Errors);
	}
}
