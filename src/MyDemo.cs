/*
 * Starts the Heyzap ad SDK, requests interstitial and video ads under the "default" tag, and
 * registers listeners that only log each ad state. Update then shows at most one ad per game over:
 * a video when one is available, otherwise an interstitial. isShowing stays set until
 * Literals.IS_GAME_OVER turns false again.
 */
using UnityEngine;

public class MyDemo : MonoBehaviour {
	public string HeyzapID;

	/// <summary>
	/// Set when an ad is shown during a game over and cleared only while IS_GAME_OVER is false, so
	/// each game over can show one ad.
	/// </summary>
	private bool isShowing;
	
	void Start () {
		HeyzapAds.start(HeyzapID, HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.fetch ("default");
		HZVideoAd.fetch ("default");

		// Shown only if an interstitial is already available at this point in Start; otherwise no
		// ad appears at launch.
		if (HZInterstitialAd.isAvailable ("default")) 
		{
			HZInterstitialAd.show ("default");
		}

		// Interstitial Callbacks
		CallbackAds();

		// Incentivized Callbacks
		CallbackIncentive();
	}

	void Update ()
	{
		if (Literals.IS_GAME_OVER) 
		{
			// Video takes precedence; the interstitial is tried only when no video is available.
			if (HZVideoAd.isAvailable ("default") && !isShowing) 
			{
				HZVideoAd.show ("default");
				isShowing = true;
			} 
			else if (HZInterstitialAd.isAvailable ("default") && !isShowing) 
			{
				HZInterstitialAd.show ("default");
				isShowing = true;
			}
		}
		else if (!Literals.IS_GAME_OVER) 
		{
			isShowing = false;
		}

	}

	private void CallbackAds()
	{
		HZInterstitialAd.AdDisplayListener listener = delegate(string adState, string adTag)
		{
			// Each state has its own check, so a state matching none of these strings is ignored,
			// and a match only logs.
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
}
