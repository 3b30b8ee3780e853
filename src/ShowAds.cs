/*
 * Starts the Heyzap ad SDK with the inspector ID and registers listeners that only log
 * interstitial and incentivized ad states. OnGUI draws test buttons for the mediation test suite,
 * the Google Play Games leaderboard, interstitial, video and incentivized ads, and a top banner.
 * Each ad button fetches first and then shows only if an ad is available at that moment.
 */
using System;
using UnityEngine;

public class ShowAds : MonoBehaviour
{
	public string HeyzapID;

	private void Start()
	{
		HeyzapAds.start(HeyzapID, HeyzapAds.FLAG_NO_OPTIONS);

		// Interstitial Callbacks
		CallbackAds();

		// Incentivized Callbacks
		CallbackIncentive();
	}

	private void CallbackAds()
	{
		HZInterstitialAd.AdDisplayListener listener = delegate(string adState, string adTag)
		{
			if (adState.Equals("show")) 
			{
				Debug.Log ("HZ Show");
			}
			if (adState.Equals("hide")) 
			{
				Debug.Log ("HZ hide");
			}
			if (adState.Equals("click")) 
			{
				Debug.Log ("HZ click");
			}
			if (adState.Equals("failed")) 
			{
				Debug.Log ("HZ failed");
			}
			if (adState.Equals("available")) 
			{
				Debug.Log("HZ available");
			}
			if (adState.Equals("fetch_failed")) 
			{
				Debug.Log ("HZ fetch_failed");
			}
			if (adState.Equals("audio_starting")) 
			{
				Debug.Log ("HZ audio_starting");
			}
			if (adState.Equals("audio_finished")) 
			{
				Debug.Log ("HZ audio_finished");
			}
		};

		HZInterstitialAd.setDisplayListener(listener);
	}

	private void CallbackIncentive()
	{
		
		// Same handling as the interstitial listener, with the two incentivized_result states in
		// place of the audio ones; every state is only logged.
		HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag)
		{
			if (adState.Equals("show")) 
			{
				Debug.Log ("HZ Show");
			}
			if (adState.Equals("hide")) 
			{
				Debug.Log ("HZ hide");
			}
			if (adState.Equals("click")) 
			{
				Debug.Log ("HZ click");
			}
			if (adState.Equals("failed")) 
			{
				Debug.Log ("HZ failed");
			}
			if (adState.Equals("available")) 
			{
				Debug.Log("HZ available");
			}
			if (adState.Equals("fetch_failed")) 
			{
				Debug.Log ("HZ fetch_failed");
			}
			if (adState.Equals("incentivized_result_complete")) 
			{
				Debug.Log("HZ incentivized_result_complete");
			}
			if (adState.Equals("incentivized_result_incomplete")) 
			{
				Debug.Log("HZ incentivized_result_incomplete");
			}
		};

		HZIncentivizedAd.setDisplayListener(listener);
	}


	private void OnGUI()
	{
		// GUI.Button returns true only for the event in which it is clicked, so each action runs
		// once per press; each Rect is x, y, width, height in screen pixels.
		if (GUI.Button(new Rect(220f, 10f, 150f, 50f), "Show Mediation"))
		{
			print("showMediationTestSuite");
			HeyzapAds.showMediationTestSuite();
		}
		if (GUI.Button(new Rect(220f, 200f, 150f, 50f), "Leaderboard"))
		{
			print("Leaderboard");

			// Activate makes Play Games the Social platform, so Social.localUser and the
			// leaderboard call go through it; the authentication callback only logs the result.
			GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
			GooglePlayGames.PlayGamesPlatform.Activate();
			Social.localUser.Authenticate(delegate(bool success) {
				Debug.Log ("success is " + success);
			});

			GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
		}
		if (GUI.Button(new Rect(10f, 70f, 150f, 50f), "Show Heyzap SI"))
		{
			print("Heyzap SI");
			HZInterstitialAd.fetch("default");
			// If isAvailable is false right after the fetch, nothing is shown on this press.
			if (HZInterstitialAd.isAvailable("default"))
			{
				HZInterstitialAd.show("default");
			}
		}
		if (GUI.Button(new Rect(170f, 70f, 150f, 50f), "Show Heyzap VI"))
		{
			print("Heyzap VI");
			HZVideoAd.fetch("default");
			if (HZVideoAd.isAvailable("default"))
			{
				HZVideoAd.show("default");
			}
		}
		if (GUI.Button(new Rect(330f, 70f, 150f, 50f), "Show Heyzap RI"))
		{
			print("Heyzap RI");
			HZIncentivizedAd.fetch("default");
			if (HZIncentivizedAd.isAvailable("default"))
			{
				HZIncentivizedAd.show("default");
			}
		}
		if (GUI.Button(new Rect(10f, 130f, 150f, 50f), "Show Heyzap B"))
		{
			HZBannerAd.show(HZBannerAd.POSITION_TOP);
		}
	}
}
