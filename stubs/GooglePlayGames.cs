// Stand-in for Google Play Games (GooglePlayGames): no one is signed in, so opening a board or
// the achievements only says which one was opened, in Host.Log.
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform ();
		public void ShowLeaderboardUI (string leaderboardId) => Host.Log.Add ("play games board " + leaderboardId);
		public void ShowAchievementsUI () => Host.Log.Add ("play games achievements");
	}
}
