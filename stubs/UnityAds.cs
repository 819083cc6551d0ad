// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): Initialize makes an ad ready, Show shows a
// blank ad (printed) and uses it up. No ad service is reached.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement {
		static bool ready;

		public static void Initialize (string gameId, bool testMode = false) {
			ready = true;
		}

		public static bool IsReady () {
			return ready;
		}

		public static void Show () {
			Console.WriteLine ("Unity ad shown (blank)");
			ready = false;
		}
	}
}
