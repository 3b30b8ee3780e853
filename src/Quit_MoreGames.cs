/*
 * Opens the Chartboost more-apps screen on request and checks for Escape each frame. Escape
 * reloads the current scene while the MyPlayer component is enabled; otherwise it slides the
 * Quit-tagged object to x 0 and hides the tap-to-play text.
 */
using UnityEngine;
using ChartboostSDK;

public class Quit_MoreGames : MonoBehaviour {
	public void MoreGames() {
		Debug.Log ("More Games");
		
		// Shows the screen only when Chartboost reports apps available.
		if (Chartboost.hasMoreApps(CBLocation.Default))
			Chartboost.showMoreApps(CBLocation.Default);	
	}
	
	// Update is called once per frame
	void Update () {
		Exit ();
	}
	
	void Exit () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (FindObjectOfType<MyPlayer> ().enabled) {
				Application.LoadLevel (Application.loadedLevelName);
				return;
			}
			
			GameObject quitButton = GameObject.FindGameObjectWithTag ("Quit");
			iTween.MoveTo (quitButton, iTween.Hash ("x", 0, "time", 1f, "oncomplete", "OnCompleteTween"));
			
			GameObject text_tap2Play = GameObject.FindGameObjectWithTag ("TapToPlay");
			text_tap2Play.GetComponent<Blink> ().enabled = false;
			// Blink no longer toggles the renderer once disabled, so this hide lasts.
			text_tap2Play.GetComponent<MeshRenderer> ().enabled = false; //Off text 'Tap to play'
		}
	}
}
