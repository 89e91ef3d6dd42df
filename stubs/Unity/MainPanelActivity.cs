/*
 * Stand-in for the Android host activity that AndroidJavaClass reaches (plain): it prints each call
 * it gets. Sign-in signs in at once, scores keep the best per board, and exit_Activity ends the player.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.games.apps.main
{
	public class MainPanelActivity
	{
		public static MainPanelActivity ctx = new MainPanelActivity();

		bool signedIn;
		readonly Dictionary<string, int> boards = new Dictionary<string, int>();

		static void Print(string call) { Console.WriteLine("host " + call); }

		public void hideAds(bool hide) { Print("hideAds(" + hide + ")"); }
		public void hideplusOneButton(bool hide) { Print("hideplusOneButton(" + hide + ")"); }

		/// <summary>Returns the text shared.</summary>
		public string ShareOption(string text)
		{
			Print("ShareOption(" + text + ")");
			return text;
		}

		public bool isLogin()
		{
			Print("isLogin() = " + signedIn);
			return signedIn;
		}

		public void onSignInButtonClicked()
		{
			signedIn = true;
			Print("onSignInButtonClicked(): signed in");
		}

		public void submitScoreOnGBoard(int score, string board)
		{
			Print("submitScoreOnGBoard(" + score + ", " + board + ")");
			if (!boards.ContainsKey(board) || boards[board] < score) boards[board] = score;
		}

		public void onShowLeaderboardsRequested()
		{
			Print("onShowLeaderboardsRequested()");
			foreach (KeyValuePair<string, int> b in boards) Print("leaderboard " + b.Key + ": " + b.Value);
		}

		public void exit_Activity()
		{
			Print("exit_Activity()");
			Application.Quit();
		}
	}
}
