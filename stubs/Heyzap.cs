// Stand-in for the Heyzap ad SDK: no ad network is reached. A fetched tag is available, and showing an ad prints which ad it is and tells the listener "show".
using System.Collections.Generic;
using UnityEngine;

public class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(string publisherId, int flags) { Debug.Log("Heyzap started: " + publisherId); }

	public static void showMediationTestSuite() { Debug.Log("Heyzap mediation test suite"); }
}

public class HZAd<T>
{
	public delegate void AdDisplayListener(string adState, string adTag);

	private static HashSet<string> fetched = new HashSet<string>();
	private static AdDisplayListener listener;

	public static void fetch(string tag) { fetched.Add(tag); }

	public static bool isAvailable(string tag) { return fetched.Contains(tag); }

	public static void show(string tag)
	{
		Debug.Log(typeof(T).Name + " " + tag);
		listener?.Invoke("show", tag);
	}

	public static void setDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }
}

public class HZInterstitialAd : HZAd<HZInterstitialAd> { }
public class HZVideoAd : HZAd<HZVideoAd> { }
public class HZIncentivizedAd : HZAd<HZIncentivizedAd> { }

public class HZBannerAd
{
	public const string POSITION_TOP = "top";

	public static void show(string position) { Debug.Log("HZBannerAd " + position); }
}
