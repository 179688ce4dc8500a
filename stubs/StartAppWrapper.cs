// Stand-in for the StartApp ad service, not rebuilt: no ad is ever shown.
namespace StartApp
{
	public static class StartAppWrapper
	{
		public static bool adRequested;		// stand-in: set by loadAd, read by the host

		public static void loadAd ()
		{
			adRequested = true;
		}

		// No ad is up to close, so the back press is never handled here.
		public static bool onBackPressed (string gameObjectName)
		{
			return false;
		}
	}
}
