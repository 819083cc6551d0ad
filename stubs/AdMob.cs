// Stand-in for the AdMob SDK (GoogleMobileAds.Api): banners and interstitials load blank ads at once and
// raise the SDK's events; showing prints the ad. No ad service is reached.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public enum AdSize { SmartBanner }

	public enum AdPosition { TopLeft }

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public class BannerView {
		readonly string adUnitId;
		readonly AdPosition position;
		bool shown;

		public BannerView (string adUnitId, AdSize size, AdPosition position) {
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd (AdRequest request) {
			shown = true;
			Console.WriteLine ("AdMob banner " + adUnitId + " shown at " + position);
		}

		public void Hide () {
			if (shown) {
				shown = false;
				Console.WriteLine ("AdMob banner hidden");
			}
		}
	}

	public class InterstitialAd {
		readonly string adUnitId;
		bool loaded;
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public InterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
			AdLoaded?.Invoke (this, EventArgs.Empty);
		}

		public bool IsLoaded () {
			return loaded;
		}

		/// <summary>
		/// Opened, closing and closed all fire within this call, whereas the SDK's ad stays up
		/// until the player closes it. AdFailedToLoad is never raised here.
		/// </summary>
		public void Show () {
			if (loaded) {
				loaded = false;
				AdOpened?.Invoke (this, EventArgs.Empty);
				Console.WriteLine ("AdMob interstitial " + adUnitId + " shown (blank)");
				AdClosing?.Invoke (this, EventArgs.Empty);
				AdClosed?.Invoke (this, EventArgs.Empty);
			}
		}
	}
}
