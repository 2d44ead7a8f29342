/*
 * Static wrappers that show or hide the AdmobAd banner; AdsInit does nothing.
 */
using UnityEngine;


public class AdsManager 
{
	public static void AdsInit()
	{
	}
	
	public static void AdsShow()
	{
		AdmobAd.Instance().ShowBannerAd();
	}

	public static void AdsHide()
	{
		AdmobAd.Instance().HideBannerAd();
	}
}
