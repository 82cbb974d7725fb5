// Stand-in for the game's banner ad manager plug-in (AdsManager): no ads are shown; it only records that the banners were hidden.

public class AdsManager
{
	public static AdsManager Instance = new AdsManager ();

	public bool bannerHidden;
	public bool largeBannerHidden;

	public void hideBanner ()
	{
		bannerHidden = true;
	}

	public void hideLargeBanner ()
	{
		largeBannerHidden = true;
	}
}
