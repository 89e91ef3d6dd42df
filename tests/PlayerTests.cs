/*
 * The start: each scene loads through the player without an exception, and show prints it.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : PlayTest
{
	[Theory]
	[InlineData("MenuScreen", "CoinText \"250\"")]
	[InlineData("FreeRun", "  I-Tile(Clone) (0.0, -0.1, 6.0)")]
	[InlineData("GameOver", "ScoreLabel")]
	[InlineData("ScoreBoard", "  ScrollView (0.0, 0.0, 0.0)")]
	[InlineData("WFX_Demo", "Wall (0.0, 0.0, 10.0)")]
	public void Each_scene_starts_and_shows_its_objects(string scene, string line)
	{
		PlayerPrefs.SetInt("TotalCoin", 250);
		Start(scene);
		Assert.Contains("scene " + scene, output.ToString());
		Assert.Contains(line, Player.Host.Show(null));
		Assert.Equal(0, Engine.errors);
	}
}
