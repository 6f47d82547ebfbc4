// Stand-ins for the three ad networks (Chartboost, Unity Ads, an AdMob wrapper): not rebuilt and
// nothing is shown. Each answers not ready until the host or a test sets ready, and counts the
// ads it was asked to show.
using UnityEngine;

namespace ChartboostSDK {
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation ();
	}

	public static class Chartboost {
		public static bool ready;
		public static int shown;

		public static bool hasInterstitial (CBLocation location) {
			return ready;
		}

		public static void showInterstitial (CBLocation location) {
			shown++;
		}
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool ready;
		public static int shown;

		public static bool IsReady () {
			return ready;
		}

		public static void Show () {
			shown++;
		}
	}
}

public class AdmobAds : MonoBehaviour {
	public static bool ready;
	public static int shown;

	public bool IsInterstitialAvailable () {
		return ready;
	}

	public void ShowInterstitial () {
		shown++;
	}
}
