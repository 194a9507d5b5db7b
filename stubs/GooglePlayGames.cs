// Stand-in for the Google Play Games plug-in (GooglePlayGames), a sign-in and leaderboard service
// that is not served here: Authenticate signs the local user in, ReportScore keeps the score of
// each board, ShowLeaderboardUI prints them.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		static readonly PlayGamesPlatform instance = new PlayGamesPlatform();
		internal readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		bool signedIn;

		public static void Activate() { Social.Active = instance; }

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }

		public void Authenticate(Action<bool> callback) {
			signedIn = true;
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			scores[board] = score;
			callback(true);
		}

		public void ShowLeaderboardUI() {
			foreach (KeyValuePair<string, long> s in scores) Console.WriteLine("leaderboard " + s.Key + ": " + s.Value);
		}
	}
}

namespace GooglePlayGames.BasicApi {
}
