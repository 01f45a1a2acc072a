// Stand-in for the ad service's plug-in (not the service): no ad is fetched or shown; each call
// prints what the service would do.
using System;

public class AdmobAd
{
	static readonly AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance() => instance;
	public void LoadInterstitialAd(bool show) => Console.WriteLine("Ad service: loads an interstitial ad (" + show + ")");
	public void ShowInterstitialAd() => Console.WriteLine("Ad service: shows the loaded interstitial ad");
}
