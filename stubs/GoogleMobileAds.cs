// Stand-in for the GoogleMobileAds plug-in (GoogleMobileAds.Api), not the ad service: the banner and
// the interstitial print what they would do.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Ad calls here only print a line; no ad is requested, loaded or shown, unlike the plug-in.
	/// </summary>
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Bottom }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		readonly string m_strUnit;
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { m_strUnit = adUnitId; }
		public void LoadAd(AdRequest request) { Debug.Log("ads: banner " + m_strUnit + " loaded"); }
		public void Show() { Debug.Log("ads: banner shown"); }
		public void Hide() { Debug.Log("ads: banner hidden"); }
		public void Destroy() { Debug.Log("ads: banner destroyed"); }
	}

	public class InterstitialAd
	{
		readonly string m_strUnit;
		public InterstitialAd(string adUnitId) { m_strUnit = adUnitId; }
		public void LoadAd(AdRequest request) { Debug.Log("ads: interstitial " + m_strUnit + " loaded"); }
		public void Show() { Debug.Log("ads: interstitial shown"); }
		public void Destroy() { Debug.Log("ads: interstitial destroyed"); }
	}
}
