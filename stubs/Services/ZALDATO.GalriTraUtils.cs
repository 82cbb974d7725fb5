// Stand-in for the ZALDATO rewarded-video ad plug-in (ZALDATO.GalriTraUtils): every video plays to its end at once and the reward is granted.

namespace ZALDATO
{
	public class GalriTraUtils
	{
		public static GalriTraUtils THIS = new GalriTraUtils ();

		/// <summary>
		/// Reports the reward the way the store reads it: PlayerPrefs "GiveReward" = "true".
		/// </summary>
		public void CallShowVideoReward (int rewardType)
		{
			UnityEngine.PlayerPrefs.SetString ("GiveReward", "true");
		}
	}
}
