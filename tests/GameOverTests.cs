/*
 * The game over screen (GameOver: SubmitScoreUI, GameOverScript): the run's coins and distance,
 * the score and its count-up, the coin total, the best score, and the way on.
 */
using UnityEngine;
using Xunit;
using Type = FreeRunPlay.ObjectType;

public class GameOverTests : PlayTest
{
	[Fact]
	public void A_given_up_run_is_scored_its_coins_added_and_the_menu_shows_the_new_total()
	{
		// Seeds the coin total at 100 so the end can check it rose by exactly this run's coins, in
		// the prefs and on CoinText.
		PlayerPrefs.SetInt("TotalCoin", 100);
		Start("FreeRun");
		FreeRunPlay run = Object.FindObjectOfType<FreeRunPlay>();
		Run("wait 6");
		run.m_cells[run.m_cells.IndexOf(Get<FreeRunPlay.CellInfo>(run, "m_playerCell")) + 2].CellType = Type.JumpGap;
		Run("wait 5");
		// The expected score is ten per unit of distance plus a hundred per coin; 45 distance and
		// 2 coins give 650.
		int coins = (int)Get<float>(run, "m_coinsCollected"), distance = (int)Get<float>(run, "m_distanceRun"), score = distance * 10 + coins * 100;
		Assert.True(distance > 40);
		Run("send WatchVideo_No_Btn");
		Assert.Equal("GameOver", Application.loadedLevelName);
		Run("wait 0.03");
		Assert.Equal(coins.ToString(), Label("CoinsLabel"));
		Assert.Equal(distance.ToString(), Label("DistanceLabel"));
		// After one 0.03 second wait the counting label must sit 15 to 20 below the final score,
		// and after a second it must show the score itself.
		Assert.InRange(int.Parse(Label("ScoreLabel")), score - 20, score - 15);
		Run("wait 1");
		Assert.Equal(score.ToString(), Label("ScoreLabel"));
		Assert.Equal(100 + coins, PlayerPrefs.GetInt("TotalCoin"));
		Assert.Contains("host hideAds(False)", output.ToString());
		Assert.Contains("host submitScoreOnGBoard(" + score + ", Best Score)", output.ToString());
		Run("send OnMainMenu", "wait 0.03");
		Assert.Equal("MenuScreen", Application.loadedLevelName);
		Assert.Equal((100 + coins).ToString(), Label("CoinText"));
		Assert.Equal(0, Engine.errors);
	}

	/// <summary>
	/// Rows: 25 distance and 3 coins give 550, a missing DistanceRun counts as 0 (3 coins give
	/// 300), and a stored 9999 above 550 blocks both marker and board.
	/// </summary>
	[Theory]
	[InlineData(null, "25", "3", 550, false, true)]
	[InlineData("100", "25", "3", 550, true, true)]
	[InlineData("9999", "25", "3", 550, false, false)]
	[InlineData("100", null, "3", 300, true, true)]
	public void The_best_score_decides_the_new_best_marker_and_the_submit_board(string best, string distance, string coins, int score, bool high, bool submit)
	{
		if (best != null) PlayerPrefs.SetString("ScoreId", best);
		if (distance != null) PlayerPrefs.SetString("DistanceRun", distance);
		GamePlayHUDScript.CoinsText = coins;
		Start("GameOver");
		Run("wait 1");
		Assert.Equal(score.ToString(), Label("ScoreLabel"));
		Assert.Equal(high ? score.ToString() : best ?? score.ToString(), PlayerPrefs.GetString("ScoreId"));
		Assert.Equal(high, Shown("HighScore"));
		Assert.Equal(submit, Shown("Panel_SubmitBoard"));
		Assert.Equal(!submit, Shown("Panel_GameOverScreen"));
		Run("send OnRunAgain");
		Assert.Equal("FreeRun", Application.loadedLevelName);
	}
}
