/*
 * Builds the end-of-run screen: on wake it reads coins from GamePlayHUDScript.CoinsText and
 * distance from PlayerPrefs, computes TotalScore, picks the submit panel or the plain game-over
 * panel against the stored ScoreId value, then rolls the score label up with showscore.
 */
using UnityEngine;
using System.Collections;
using System;

public class GameOverScript : MonoBehaviour {
	public static int TotalScore;
	GameObject Panel_GameOver;
	GameObject CoinsLabel;
	GameObject DistanceLabel;
	GameObject HighScore;
	GameObject ScoreLabel;
	int Distace;
	int Coins;
	string ScoreId = "0";
	int ShowScore;
	GameObject Panel_SubmitBoard;
	// Use this for initialization

	void Awake() {

		gamelogic_engine.show_fulladscounter++;

		Panel_GameOver = GameObject.Find ("Panel_GameOverScreen");
		Panel_SubmitBoard = GameObject.Find ("Panel_SubmitBoard");

		CoinsLabel = GameObject.Find ("CoinsLabel");
		DistanceLabel = GameObject.Find ("DistanceLabel");
		HighScore = GameObject.Find ("HighScore");
		ScoreLabel = GameObject.Find ("ScoreLabel");

		CoinsLabel.GetComponent<UILabel> ().text = GamePlayHUDScript.CoinsText;
		if (PlayerPrefs.HasKey ("DistanceRun")) {
			DistanceLabel.GetComponent<UILabel> ().text = PlayerPrefs.GetString ("DistanceRun");
		}

		Coins = Convert.ToInt32 (GamePlayHUDScript.CoinsText);
		if (PlayerPrefs.HasKey ("DistanceRun")) {

				Distace = Convert.ToInt32 (PlayerPrefs.GetString ("DistanceRun"));
		}

	
		// Example: distance 25 and 3 coins give 25*10 + 3*100 = 550.
		TotalScore = (Distace * 10) + Coins * 100;

		if (PlayerPrefs.HasKey ("ScoreId")) {
			ScoreId = PlayerPrefs.GetString ("ScoreId");
		}

		ScoreLabel.GetComponent<UILabel> ().text = ShowScore.ToString ();


		// ScoreId defaults to "0", so with no saved key any positive score takes the high-score
		// branch.
		if (TotalScore > Convert.ToInt32 (ScoreId)) {
			NGUITools.SetActive(HighScore, true);
			NGUITools.SetActive(Panel_SubmitBoard, true);
			NGUITools.SetActive(Panel_GameOver, false);


		} else {
			NGUITools.SetActive(HighScore, false);
			NGUITools.SetActive(Panel_SubmitBoard, false);
			NGUITools.SetActive(Panel_GameOver, true);

		}

		// Counting starts near the target so the roll-up takes at most 20 steps: 550 starts at
		// 530, 15 at 10, 7 at 0.
		if (ShowScore < TotalScore) {
			if(TotalScore<10)
			{
				ShowScore=0;
			}
			else if(TotalScore>=10 && TotalScore<20)
			{
				ShowScore=10;
			}
			else if(TotalScore>=20)
			{
				ShowScore=TotalScore-20;
			}
			StartCoroutine("showscore");
		}
	}
	/// <summary>
	/// Each pass waits 0.01 s, adds one and starts a fresh copy of itself, so the chain ends once
	/// ShowScore equals TotalScore.
	/// </summary>
	IEnumerator showscore(){
		yield return new WaitForSeconds(0.01f);
		if (ShowScore < TotalScore) {
			ShowScore++;
			StartCoroutine("showscore");		
		}
		ScoreLabel.GetComponent<UILabel> ().text = ShowScore.ToString ();
		
	}
	// Update is called once per frame
	void Update () {
	
	}
	void OnRunAgain()
	{
	
	}

	void OnMainMenu()
	{
		Application.LoadLevel ("MenuScreen");
	
	}
}
