/*
 * Checks the main menu's remove-ads flow. The confirmation dialogue opens and cancels, and
 * confirming turns on the billing object. Its INAPP records a decline of "Remove Ads" only between
 * 1.9 and 2.1 s later, and the AdsFree pref then reads "False".
 */
using UnityEngine;
using Xunit;

public class RemoveAdsTests : Scene
{
	public RemoveAdsTests () : base("MainMenu_New_backup") {}

	[Fact]
	public void ConfirmAsksBillingTwoSecondsLaterWhichDeclines ()
	{
		MenuController m = Menu.Spawn();
		Host.Frame();
		m.RemoveAdConfirmation();
		Assert.True(m.removeAdConfirmationDialogue.activeSelf);
		m.RemoveAdCancel();
		Assert.False(m.removeAdConfirmationDialogue.activeSelf);

		m.RemoveAdConfirmation();
		m.Buy_RemoveAdsConfirm();
		INAPP billing = m.INAPP_GO.GetComponent<INAPP>();
		Assert.True(m.INAPP_GO.activeSelf);
		Host.Run(1.9f);
		Assert.Empty(billing.declined);
		Host.Run(0.2f);
		Assert.Equal(new[] { "Remove Ads" }, billing.declined);
		Assert.Equal("False", PlayerPrefs.GetString("AdsFree"));
		Assert.Empty(Host.Errors);
	}
}
