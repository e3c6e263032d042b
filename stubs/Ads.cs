// Plain stand-ins for the AdMob, Heyzap and Unity Ads SDKs: they keep what they were told, so that a run can
// show it, and reach no network.
using System.Collections.Generic;

namespace admob
{
	public enum AdSize { IABBanner }
	public enum AdPosition { TOP_CENTER }

	public class Admob
	{
		static readonly Admob instance = new();
		public readonly HashSet<string> banners = new();
		public static Admob Instance() => instance;
		public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName) => banners.Add(instanceName);
		public void removeBanner(string instanceName) => banners.Remove(instanceName);
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void Start(string publisherId, int options) { }
	}

	// One interstitial is available once fetched, until it is shown.
	public static class HZInterstitialAd
	{
		public static bool available;
		public static int shown;
		public static void Fetch() => available = true;
		public static bool IsAvailable() => available;
		public static void Show()
		{
			if (available) shown++;
			available = false;
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool ready;
		public static int shown;
		public static void Initialize(string gameId) => ready = true;
		public static bool IsReady() => ready;
		public static void Show()
		{
			if (ready) shown++;
		}
	}
}
