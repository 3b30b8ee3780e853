// Stand-in for the Chartboost SDK: the More Apps page counts as cached, and showing it prints it.
namespace ChartboostSDK
{
	public static class CBLocation
	{
		public const string Default = "Default";
	}

	public static class Chartboost
	{
		public static bool hasMoreApps(string location) { return true; }

		public static void showMoreApps(string location) { UnityEngine.Debug.Log("Chartboost More Apps: " + location); }
	}
}
