/// <summary>
/// Full-screen ads through ConsoliAds: Ads() shows the interstitial (Menu, Restart, Next) and
/// VideoAds() the video ad (the Back buttons), each only when one is ready.
/// </summary>
public static class AdManager
{
	public static int interstitialAd = 0;
	public static int videoAd = 1;

	public static void Ads ()
	{
		ConsoliAds.Instance.ShowAd (interstitialAd);
	}

	public static void VideoAds ()
	{
		ConsoliAds.Instance.ShowAd (videoAd);
	}
}
