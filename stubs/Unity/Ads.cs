// Stand-ins for the Unity Ads and Google Mobile Ads plug-ins: they record and print what they were
// asked to do. An ad is always ready and a shown video reports a finished view.
using System;
using UnityStub;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool IsReady() { return true; }
		public static void Show(string placementId, ShowOptions options) {
			Engine.Record("video ad shown");
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}

namespace GoogleMobileAds.Api {
	public enum AdPosition { Bottom }

	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest {
		public class Builder {
			public Builder AddKeyword(string keyword) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView {
		public BannerView(string adUnitId, AdSize size, AdPosition position) { }
		public void LoadAd(AdRequest request) { Engine.Record("banner shown"); }
		public void Hide() { Engine.Record("banner hidden"); }
		public void Destroy() { }
	}

	public class InterstitialAd {
		bool loaded;
		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) { loaded = true; Engine.Record("interstitial loaded"); }
		public bool IsLoaded() { return loaded; }
		public void Show() { Engine.Record("interstitial shown"); }
	}
}
