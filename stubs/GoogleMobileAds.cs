// Stand-in for the Google Mobile Ads SDK, which can't be had here: only what AdScript calls. It
// reaches no network; LoadAd prints the banner that was asked for.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdSize { SmartBanner }

	public enum AdPosition { Top }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		readonly string adUnitId;
		readonly AdSize adSize;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.adSize = adSize;
			this.position = position;
		}

		public void LoadAd(AdRequest request) => Console.WriteLine($"Banner ad requested: {adSize} at {position} for {adUnitId}");
	}
}
