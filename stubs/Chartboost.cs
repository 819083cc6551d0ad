// Stand-in for the Chartboost SDK (ChartboostSDK): a cached location shows a blank ad (printed) and closes;
// one not cached fails to load. With auto-caching on, a location shown or asked for is cached for the next
// time. No ad service is reached.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation {
		readonly string name;

		CBLocation (string name) {
			this.name = name;
		}

		public static readonly CBLocation Default = new CBLocation ("Default");
		public static readonly CBLocation MainMenu = new CBLocation ("Main Menu");
		public static readonly CBLocation GameScreen = new CBLocation ("Game Screen");
		public static readonly CBLocation GameOver = new CBLocation ("Game Over");
		public static readonly CBLocation Quit = new CBLocation ("Quit");

		public override string ToString () {
			return name;
		}
	}

	public enum CBImpressionError { NoAdFound }

	public static class Chartboost {
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation> ();
		static bool autoCache;
		public static event Action<CBLocation> didCacheInterstitial, didCloseInterstitial, didClickInterstitial;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;

		public static void setAutoCacheAds (bool autoCacheAds) {
			autoCache = autoCacheAds;
		}

		public static void cacheInterstitial (CBLocation location) {
			cached.Add (location);
			didCacheInterstitial?.Invoke (location);
		}

		public static void showInterstitial (CBLocation location) {
			if (cached.Remove (location)) {
				Console.WriteLine ("Chartboost interstitial shown at " + location + " (blank)");
				didCloseInterstitial?.Invoke (location);
			} else {
				didFailToLoadInterstitial?.Invoke (location, CBImpressionError.NoAdFound);
			}
			if (autoCache && !cached.Contains (location)) {
				cacheInterstitial (location);
			}
		}
	}
}
