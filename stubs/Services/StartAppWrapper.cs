// Stand-in for the StartApp ad network plug-in: an ad network that never has an ad.

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static int adRequests;

		public static void loadAd ()
		{
			adRequests++;
		}

		/// <summary>
		/// No ad is ever showing, so no ad handles the back press.
		/// </summary>
		public static bool onBackPressed (string gameObjectName)
		{
			return false;
		}
	}
}
