// Stand-in for the Google Mobile Ads plugin: no ad network here; each request, show and destroy is
// printed, and a load completes at once.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public readonly List<string> testDevices = new List<string>();

		public class Builder
		{
			readonly AdRequest request = new AdRequest();

			public Builder AddTestDevice(string deviceId)
			{
				request.testDevices.Add(deviceId);
				return this;
			}

			public AdRequest Build()
			{
				return request;
			}
		}
	}

	public enum AdSize
	{
		Banner
	}

	public enum AdPosition
	{
		Top,
		Bottom
	}

	public class InterstitialAd
	{
		readonly string unitId;
		public event EventHandler AdLoaded;

		public InterstitialAd(string adUnitId)
		{
			unitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			Console.WriteLine(GetType().Name + " " + unitId + " loaded, test devices: " + string.Join(", ", request.testDevices));
			// Raises AdLoaded at once on every load in this stub, unlike the real plugin, which
			// loads over the network later and can fail.
			if (AdLoaded != null)
				AdLoaded(this, EventArgs.Empty);
		}

		public void Show()
		{
			Console.WriteLine(GetType().Name + " " + unitId + " shown");
		}

		public void Destroy()
		{
			Console.WriteLine(GetType().Name + " " + unitId + " destroyed");
		}
	}

	public class BannerView : InterstitialAd
	{
		public BannerView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId + " (" + size + ", " + position + ")")
		{
		}
	}
}
