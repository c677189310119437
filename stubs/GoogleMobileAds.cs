// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api). No ad service: each call prints
// one line, so a user sees what would be shown.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdSize { SmartBanner }
	public enum AdPosition { Top }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd
	{
		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) { Console.WriteLine("[ads] interstitial loaded"); }
		public void Show() { Console.WriteLine("[ads] interstitial shown"); }
	}

	public class BannerView
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
		public void LoadAd(AdRequest request) { Console.WriteLine("[ads] banner loaded"); }
		public void Show() { Console.WriteLine("[ads] banner shown"); }
		public void Hide() { Console.WriteLine("[ads] banner hidden"); }
	}
}
