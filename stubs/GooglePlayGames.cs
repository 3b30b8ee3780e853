// Stand-in for Google Play Games: the leaderboard is a printed line of the score that Social keeps for it.
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance = new PlayGamesPlatform();

		public static void Activate() { Debug.Log("Play Games activated"); }

		public void ShowLeaderboardUI(string board)
		{
			Debug.Log("Leaderboard " + board + ": " + (Social.scores.TryGetValue(board, out long score) ? "" + score : "no score"));
		}
	}
}
