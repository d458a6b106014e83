// Stand-in for Unity Ads, an ad service that can't be had here: with no ad network no ad is ever
// ready, unless a test's own call sets ready.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool ready;//only a test sets it

		public static void Initialize(string gameId, bool testMode) { Console.WriteLine("unity ads: initialised for " + gameId); }

		public static bool IsReady() { return ready; }

		public static void Show() { Console.WriteLine("unity ads: ad shown"); }
	}
}
