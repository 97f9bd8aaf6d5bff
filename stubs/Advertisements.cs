// Stand-in for the ad service (UnityEngine.Advertisements): no network and no real ad; Show prints
// that an ad was shown.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }

		public static void Initialize(string appId, bool testMode) { isInitialized = true; }
		public static bool IsReady() { return isInitialized; }
		public static void Show() { System.Console.WriteLine("[ad] an ad was shown"); }
	}
}
