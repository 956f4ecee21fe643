// Stand-in for the Google Mobile Ads plug-in's banner (not its code): no ad service is reachable
// here, so a load writes a line and fails.
using System;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		readonly string adUnitId;

		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;

		/// <summary>
		/// The size and position are ignored, while the plug-in places the banner by them.
		/// </summary>
		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			Console.WriteLine("[banner] load " + adUnitId);
			AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no ad service is reachable" });
		}

		public void Destroy() => Console.WriteLine("[banner] destroy " + adUnitId);
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			/// <summary>
			/// Arguments are dropped here; the plug-in's builder keeps them.
			/// </summary>
			public Builder AddKeyword(string keyword) => this;
			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) => this;
			public Builder AddExtra(string key, string value) => this;
			public AdRequest Build() => new AdRequest();
		}
	}
}
