/*
 * After a death (FreeRunPlay, AdCoVideoAdCalling, testfile): the save-me prompt and its price, the
 * rewarded video, saving with coins, and trying again; giving up is in GameOverTests.
 */
using UnityEngine;
using Xunit;
using Type = FreeRunPlay.ObjectType;

/// <summary>
/// Kills the runner by turning the cell two ahead into an obstacle and waiting, then drives the
/// save-me panel: when it appears, its price, the video and coin options, and the countdown that
/// brings back a runner.
/// </summary>
public class SaveMeTests : PlayTest
{
	FreeRunPlay run;

	GameObject Runner { get { return Get<GameObject>(run, "m_player"); } }

	void StartRun(int coins)
	{
		PlayerPrefs.SetInt("TotalCoin", coins);
		Start("FreeRun");
		run = Object.FindObjectOfType<FreeRunPlay>();
	}

	/// <summary>Puts an obstacle two cells ahead and runs into it.</summary>
	void Die(Type obstacle)
	{
		// Waits up to 150 frames for the runner to hit the obstacle.
		run.m_cells[run.m_cells.IndexOf(Get<FreeRunPlay.CellInfo>(run, "m_playerCell")) + 2].CellType = obstacle;
		for (int i = 0; i < 30 * 5 && Runner != null; i++) Run("wait 0.03");
		Assert.True(Runner == null);
	}

	/// <summary>
	/// Expects the sprites one, two, three and Go about a second apart; a runner exists only after
	/// Go is gone, and it must move forward with no ragdoll left.
	/// </summary>
	void CountsDownToANewRunner()
	{
		Run("wait 0.2");
		Assert.Equal("one", Sprite("Counting"));
		Run("wait 1");
		Assert.Equal("two", Sprite("Counting"));
		Run("wait 1");
		Assert.Equal("three", Sprite("Counting"));
		Run("wait 1");
		Assert.Equal("Go", Sprite("Counting"));
		Assert.True(Runner == null);
		Run("wait 1");
		Assert.False(Shown("Counting"));
		Assert.True(Runner != null);
		float z = Runner.transform.position.z;
		Run("wait 0.5");
		Assert.True(Runner.transform.position.z > z);
		Assert.False(Shown("WithoutMagnet(Clone)"));
	}

	[Fact]
	public void After_a_crash_the_prompt_offers_a_video_that_brings_a_new_runner()
	{
		StartRun(0);
		Die(Type.DuckObstacle);
		// After a duck death the panel is still absent at 8.5 s and shown by 9.5 s.
		Run("wait 8.5");
		Assert.False(Shown("Panel_WatchVideo"));
		Run("wait 1");
		Assert.True(Shown("Panel_WatchVideo"));
		Assert.Equal("500", Label("PriceLabel"));
		Assert.True(Shown("WatchVideoButton"));
		Assert.False(Shown("PauseButton"));
		Assert.False(Shown("MainMenuButton"));
		Run("send Continue");
		Assert.False(Shown("Panel_WatchVideo"));
		Assert.Contains("adcolony video played", output.ToString());
		CountsDownToANewRunner();
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void Coins_save_the_runner_only_when_they_reach_the_price_which_rises_each_time()
	{
		// With 600 coins the first save, priced at 500, succeeds.
		StartRun(600);
		Die(Type.JumpGap);
		Run("wait 2.5");
		Assert.True(Shown("Panel_WatchVideo"));
		Assert.Equal("500", Label("PriceLabel"));
		Run("send SaveMe_Coin_Btn");
		Assert.False(Shown("Panel_WatchVideo"));
		CountsDownToANewRunner();
		Die(Type.JumpObstacle);
		Run("wait 9.5");
		// The price rises to 750; these coins do not reach it, so the button leaves the panel up
		// and brings no runner.
		Assert.Equal("750", Label("PriceLabel"));
		Run("send SaveMe_Coin_Btn", "wait 5");
		Assert.True(Shown("Panel_WatchVideo"));
		Assert.True(Runner == null);
	}

	[Fact]
	public void Trying_again_rebuilds_the_track_and_starts_from_nothing()
	{
		StartRun(0);
		Run("wait 6");
		Die(Type.DuckObstacle);
		FreeRunPlay.CellInfo old = run.m_cells[0];
		// A shield added to the old first cell must be destroyed when the track is rebuilt.
		GameObject shield = new GameObject("Shield");
		old.m_shields.Add(shield);
		Run("send OnTryAgain", "wait 0.1");
		Assert.DoesNotContain(old, run.m_cells);
		Assert.True(shield == null);
		// The rebuilt track has 13 cells starting at z 0, and the runner, coins, distance and
		// magnet bar are all reset.
		Assert.Equal(13, run.m_cells.Count);
		Assert.Equal(0f, run.m_cells[0].CellPosition.z);
		Assert.True(Runner != null);
		Assert.InRange(Runner.transform.position.z, -3f, 3f);
		Assert.Equal("0", Label("CoinLabel"));
		Assert.Equal(0f, Get<float>(run, "m_distanceRun"));
		Assert.False(Shown("MagnetPowerBar"));
	}
}
