/*
 * Builds the run's game-over result: it hides ads through the Android activity, restores normal
 * time, scores the run from the saved distance and the HUD coin text, adds the coins to the saved
 * coin total and starts an on-screen count-up. Start then compares the score with the best saved
 * under "ScoreId" to decide whether the new-best marker shows, and posts the score to the
 * leaderboard. ScoreCalculation must run before that comparison, because it fills TotalScore and
 * looks up the HighScore object.
 */
using UnityEngine;
using System;
using System.Collections;

public class SubmitScoreUI : MonoBehaviour {

	private string ApplicationID="YOUR_APPLICATION_ID";
	private string StarId="5";
	private string IconId="1";
	private string ScoreId="0";
	private string NameId="Enter Name";
	private WWWForm score_Postdata;
	private WWW W_submit_score;
	private string DeviceUniqueID;
	
	private GameObject Character;
	private GameObject ScoreText;
	private GameObject NameSprite;
	private GameObject NameText;
	private GameObject EditButton;
	private GameObject DefaultNameText;
	private GameObject NoticeBoardText;
	private GameObject SubmitButton;
	private bool Response;
	private GameObject IconList;
	private GameObject Panel_Score;
	private GameObject OkName;
	private GameObject Panel_GameOver;
	private GameObject CoinsLabel;
	private GameObject DistanceLabel;
	private GameObject HighScore;
	private GameObject ScoreLabel;
	private int TotalScore;
	private int Distace;
	private int Coins;
	private int ShowScore;
	void Start () {
		using (AndroidJavaClass pluginClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")) {
			using(AndroidJavaObject ctx = pluginClass.GetStatic<AndroidJavaObject>("ctx")){
				ctx.Call("hideAds",false);
			}	
		}
		// Restores normal time, so the scaled WaitForSeconds in showscore keeps advancing.
		Time.timeScale=1;
		Panel_GameOver = GameObject.Find("Panel_GameOverScreen");
		gamelogic_engine.show_fulladscounter+=1;
		ScoreCalculation();
		DeviceUniqueID=SystemInfo.deviceUniqueIdentifier;
		// On the first run the best is seeded with this score, so the comparison below is false
		// and the marker stays hidden.
		if(!PlayerPrefs.HasKey("ScoreId")){
			PlayerPrefs.SetString("ScoreId",TotalScore.ToString());
		}
		if(TotalScore>Convert.ToInt32(PlayerPrefs.GetString("ScoreId"))){
			PlayerPrefs.SetString("ScoreId",TotalScore.ToString());
			NGUITools.SetActive(HighScore,true);
			NGUITools.SetActive(Panel_GameOver,true);
		}else{
			NGUITools.SetActive(HighScore,false);
			NGUITools.SetActive(Panel_GameOver,true);
		}
		ScoreSubmitOnGooglePlay(TotalScore,"Best Score");
	}
	void ScoreSubmitOnGooglePlay(int total_score, String leaderboardname)
	{
		using (AndroidJavaClass pluginClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")) {
			using(AndroidJavaObject ctx = pluginClass.GetStatic<AndroidJavaObject>("ctx")){
				ctx.Call("submitScoreOnGBoard",total_score,leaderboardname);
			}	
		}

	}
	void ScoreCalculation(){
		CoinsLabel = GameObject.Find("CoinsLabel");
		DistanceLabel = GameObject.Find("DistanceLabel");
		HighScore = GameObject.Find("HighScore");
		ScoreLabel = GameObject.Find("ScoreLabel");
		int totalcoins=PlayerPrefs.GetInt("TotalCoin");
		CoinsLabel.GetComponent<UILabel>().text=GamePlayHUDScript.CoinsText;
		if(PlayerPrefs.HasKey("DistanceRun")){
			DistanceLabel.GetComponent<UILabel>().text=PlayerPrefs.GetString("DistanceRun");
		}
		
		
		// Throws if the HUD coin text is not an integer. The run's coins are added to TotalCoin
		// every time this screen starts.
		Coins=Convert.ToInt32(GamePlayHUDScript.CoinsText);
		totalcoins=totalcoins+Coins;
		PlayerPrefs.SetInt("TotalCoin",totalcoins);
		
		
		if(PlayerPrefs.HasKey("DistanceRun")){
		Distace=Convert.ToInt32(PlayerPrefs.GetString("DistanceRun"));
		}
		// Example: a distance of 25 with 3 coins gives 25*10+3*100 = 550. Distace stays 0 when no
		// DistanceRun key is saved.
		TotalScore = Distace*10+Coins*100;
		ScoreLabel.GetComponent<UILabel>().text=ShowScore.ToString();
		// The count-up starts close to the total, so at most 20 ticks run: a total of 550 starts
		// at 530, a total of 15 starts at 10, and a total below 10 starts at 0.
		if(ShowScore<TotalScore){
			if(TotalScore<10){
				ShowScore=0;
			}else if(TotalScore >=10 && TotalScore<20){
				ShowScore=10;
			}else if(TotalScore>=20){
				ShowScore =TotalScore-20;
			}
					StartCoroutine("showscore");
		}		
	}
	// Update is called once per frame
	void Update () {
	}
	void closeButtonClick(){
		NGUITools.SetActive(Panel_Score,false);
		NGUITools.SetActive(Panel_GameOver,true);
	}
	void okButtonClick(){
		NGUITools.SetActive(Panel_Score,false);
		NGUITools.SetActive(Panel_GameOver,true);
	}
	/// <summary>
	/// Each tick adds one after about 0.01 s and starts a fresh coroutine until ShowScore reaches
	/// TotalScore, writing the value to the label every time.
	/// </summary>
	IEnumerator showscore(){
		yield return new WaitForSeconds(0.01f);
		if(ShowScore<TotalScore){
			ShowScore=ShowScore+1;
			StartCoroutine("showscore");
		}
		ScoreLabel.GetComponent<UILabel>().text=ShowScore.ToString();
	}
	void OnRunAgain(){
		Application.LoadLevel("FreeRun");
		
	}
	void OnMainMenu(){
		Application.LoadLevel("MenuScreen");
	}
}
