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

		if (Literals.IS_GAME_OVER && !isPosted == true) 
		{
			Social.ReportScore (PlayerPrefs.GetInt ("Score", 0), "YOUR_LEADERBOARD_ID", delegate(bool success) {
				Debug.Log ("score success is " + success);
				// isPosted is set only on success, so the score is reported again every frame
				// until a report succeeds.
				this.isPosted = success;
			});
		}



		// This is an exact float compare: the panel slides off once Quit sits at x 0.
		if (goQuit.transform.position.x == 0) 
		{
			iTween.MoveTo (gameObject, Vector3.right * 20, 1);
		}
	}

}
