// Stand-in for the Play Games service (a sign-in service, not rebuilt): it signs the player in two seconds
// after asking, unless the setting PLAY_GAMES_SIGN_IN=refuse is given, and keeps each board's best score.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        private readonly Dictionary<string, long> boards = new Dictionary<string, long>();

        public static PlayGamesPlatform Instance { get; private set; }

        public static bool DebugLogEnabled { get; set; }

        public ILocalUser localUser { get { return this; } }

        public bool authenticated { get; private set; }

        /// <summary>
        /// The configuration is ignored here, while the real platform builds its client from it.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            Instance = new PlayGamesPlatform();
        }

        public static void Activate()
        {
            Social.Active = Instance;
        }

        public void Authenticate(Action<bool> callback)
        {
            bool refused = Environment.GetEnvironmentVariable("PLAY_GAMES_SIGN_IN") == "refuse";
            Engine.Later(2, () => {
                authenticated = !refused;
                callback(authenticated);
            });
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated)
            {
                // The higher score is always kept, as on a board ranked larger-is-better; the
                // service can also rank a board smaller-is-better.
                boards[board] = Math.Max(score, boards.GetValueOrDefault(board));
            }
            callback(authenticated);
        }

        public void ShowLeaderboardUI(string board)
        {
            Console.WriteLine(authenticated ? "leaderboard " + board + ": best " + boards.GetValueOrDefault(board)
                                            : "leaderboard: nobody is signed in");
        }

        public void SignOut()
        {
            authenticated = false;
        }
    }
}
