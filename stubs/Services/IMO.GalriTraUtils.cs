// Stand-in for the IMO interstitial ad plug-in (IMO.GalriTraUtils): no ad is shown; it only records the request.

namespace IMO
{
	public class GalriTraUtils
	{
		public static GalriTraUtils THIS = new GalriTraUtils ();

		public int interstitialRequests;

		public void ShowAdsInterstitial ()
		{
			interstitialRequests++;
		}
	}
}
