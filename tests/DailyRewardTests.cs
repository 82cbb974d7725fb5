/*
 * In the Store scene, checks that the daily rewarded video adds 1000 to the stored 50 and resets
 * GiveReward to "nothing". It also checks that the button is hidden and fireworks shown, and that
 * the text shows 1050 after a second.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DailyRewardTests : Scene
{
	public DailyRewardTests () : base("Store") {}

	[Fact]
	public void TheRewardedVideoGivesAThousandOnce ()
	{
		PlayerPrefs.SetInt("TotalCash", 50);
		StoreController s = StoreScene.Spawn<StoreController>();
		Host.Frame();
		s.DailyRewardedVideo();
		Host.Frame();
		Assert.Equal((1050, "nothing"), (PlayerPrefs.GetInt("TotalCash"), PlayerPrefs.GetString("GiveReward")));
		Assert.False(s.DailyRewardButton.GetComponent<Image>().enabled || s.DailyRewardButton.GetComponent<Button>().enabled);
		Assert.True(s.FireWorksGO.activeSelf);
		Host.Run(1);
		Assert.Equal((1050, "1050"), (PlayerPrefs.GetInt("TotalCash"), s.totalCashText.text));
	}
}
