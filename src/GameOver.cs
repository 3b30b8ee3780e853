using UnityEngine;

/// <summary>
/// Game-over panel. It shows the score and the best score, saves a new best, and reports the score.
/// </summary>
public class GameOver : MonoBehaviour 
{
	public TextMesh score;
	public TextMesh best;

	private GameObject goQuit;

	private bool isPosted;

	void Start () 
	{
		goQuit = GameObject.FindGameObjectWithTag ("Quit");
	}
	
	void Update ()
	{
		score.text = "" + PlayerPrefs.GetInt("Score", 0);

		if (!Literals.IS_GAME_OVER) 
		{
			isPosted = false; 
		}

		if (PlayerPrefs.GetInt("Score", 0) > PlayerPrefs.GetInt("Best", 0)) 
		{
			best.text = "" + PlayerPrefs.GetInt("Score", 0);
			PlayerPrefs.SetInt ("Best", PlayerPrefs.GetInt("Score", 0));
		} 
		else 
		{
			best.text = "" + PlayerPrefs.GetInt("Best", 0);
		}

		if (Literals.IS_GAME_OVER && !isPosted) 
		{
			// One report a game over: isPosted is set before the call, so neither a pending nor a
			// failed report is sent again every frame.
			isPosted = true;
			Social.ReportScore (PlayerPrefs.GetInt ("Score", 0), "YOUR_LEADERBOARD_ID", delegate(bool success) {
				Debug.Log ("score success is " + success);
			});
		}



		// This is an exact float compare: the panel slides off once Quit sits at x 0.
		if (goQuit.transform.position.x == 0) 
		{
			iTween.MoveTo (gameObject, Vector3.right * 20, 1);
		}
	}

}
