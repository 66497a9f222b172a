// Stand-in for Google Play Games (GooglePlayGames): a sign-in that succeeds after a second, and
// leaderboards kept in memory, printed when shown.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		readonly Dictionary<string, long> best = new Dictionary<string, long>();

		public bool authenticated { get; private set; }

		public ILocalUser localUser => this;

		/// <summary>Makes this the platform that Social's calls reach.</summary>
		public static void Activate() => Social.Active = Instance;

		public void Authenticate(Action<bool> callback)
		{
			Console.WriteLine("play games: signing in");
			Engine.Later(1, () => {
				authenticated = true;
				callback(true);
			});
		}

		/// <summary>Keeps the best score of each board at once; the answer comes on the next frame.</summary>
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			best[board] = Math.Max(score, best.GetValueOrDefault(board));
			Console.WriteLine("play games: score " + score + " reported to " + board);
			Engine.Later(0, () => callback(true));
		}

		public void ShowLeaderboardUI(string board) => Console.WriteLine("play games: leaderboard " + board + ", best " + best.GetValueOrDefault(board));
	}
}

namespace GooglePlayGames.BasicApi
{
	/// <summary>Nothing of it is called; btnShowLeaderboard imports the namespace.</summary>
	internal static class Unused { }
}
