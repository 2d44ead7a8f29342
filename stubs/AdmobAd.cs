// Stand-in for the AdMob banner plug-in: no ad is shown; it only logs whether the banner would be.
using UnityEngine;

public class AdmobAd
{
	static AdmobAd instance;
	public bool bannerShown;

	public static AdmobAd Instance()
	{
		if (instance == null)
		{
			instance = new AdmobAd();
		}
		return instance;
	}

	public void ShowBannerAd()
	{
		bannerShown = true;
		Debug.Log("ad banner: shown (stand-in, no ad)");
	}

	public void HideBannerAd()
	{
		bannerShown = false;
		Debug.Log("ad banner: hidden");
	}
}
