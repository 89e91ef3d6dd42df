/*
 * The main menu (MenuScreen, FreeRunMainMenu): the coin total, the panels, Escape as back, sound,
 * sharing, sign-in and leaderboards, exit, and the host's request to restore the menu.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the menu scene with the player's text commands and checks the results through the panel
/// objects that exist, label and sprite values, saved prefs and the host calls printed to the
/// captured output. A hidden panel is expected to be absent from GameObject.Find, so exactly one of
/// the four panels should be found at a time. Host calls are matched as whole trimmed lines, which
/// lets a test count how often a call was made rather than only whether it was.
/// </summary>
public class MenuTests : PlayTest
{
	/// <summary>
	/// OnlyShown checks only these four names, so a panel left out here is never checked.
	/// </summary>
	static readonly string[] Panels = { "Panel_MenuScreen", "Panel_ExitScreen", "Panel_AboutScreen", "Panel_HelpScreen" };

	static void OnlyShown(string panel)
	{
		// Each panel must be found exactly when it is the named one: for Panel_HelpScreen, help
		// must exist and the other three must not.
		foreach (string p in Panels) Assert.Equal(p == panel, Shown(p));
	}

	/// <summary>
	/// Lines are compared whole after trimming, so "host hideAds(True)" with spaces around it
	/// counts, but a longer line that merely contains it does not.
	/// </summary>
	int Count(string text) { return output.ToString().Split('\n').Count(l => l.Trim() == text); }

	[Fact]
	public void The_menu_shows_the_saved_coins_and_its_buttons_open_panels_share_and_play()
	{
		PlayerPrefs.SetInt("TotalCoin", 250);
		Start("MenuScreen");
		Assert.Equal("250", Label("CoinText"));
		// Carriage returns are removed so these two host calls match as consecutive lines on
		// either line-ending convention, with the +1 button shown before ads are hidden.
		Assert.Contains("host hideplusOneButton(False)\nhost hideAds(True)", output.ToString().Replace("\r", ""));
		OnlyShown("Panel_MenuScreen");
		Run("send OnHelpButton");
		OnlyShown("Panel_HelpScreen");
		// Exactly one hide call is required, not just at least one.
		Assert.Equal(1, Count("host hideplusOneButton(True)"));
		Run("send OnHelpBackButton");
		OnlyShown("Panel_MenuScreen");
		Run("send OnAboutButton");
		OnlyShown("Panel_AboutScreen");
		Run("send OnAboutBackButton");
		OnlyShown("Panel_MenuScreen");
		Run("send OnShareButton");
		Assert.Contains("host ShareOption( check it out", output.ToString());
		Run("send OnPlayButton");
		Assert.Equal("FreeRun", Application.loadedLevelName);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void Escape_goes_back_from_each_panel_and_the_exit_prompt_answers_yes_or_no()
	{
		Start("MenuScreen");
		Run("key Escape");
		OnlyShown("Panel_ExitScreen");
		Assert.True(gamelogic_engine.is_show_prompt);
		Run("key Escape");
		OnlyShown("Panel_MenuScreen");
		Assert.False(gamelogic_engine.is_show_prompt);
		Run("send OnAboutButton", "key Escape");
		OnlyShown("Panel_MenuScreen");
		Run("send OnHelpButton", "key Escape");
		OnlyShown("Panel_MenuScreen");
		Run("key Escape", "send OnNoClick");
		OnlyShown("Panel_MenuScreen");
		// A second launch reads its commands from standard input through Main; the help button
		// sent after OnYesClick must leave the exit panel shown.
		Console.SetIn(new StringReader("key Escape\nsend OnYesClick\nsend OnHelpButton\n"));
		Player.Host.Main(new[] { "MenuScreen" });
		Assert.Contains("host exit_Activity()", output.ToString());
		Assert.True(Engine.quit);
		OnlyShown("Panel_ExitScreen");
	}

	[Fact]
	public void The_first_launch_stores_no_coins_and_sound_on_and_the_sound_switch_survives_a_restart()
	{
		Start("MenuScreen");
		Assert.Equal("0", Label("CoinText"));
		// A first launch writes TotalCoin as 0 instead of leaving the key absent.
		Assert.True(PlayerPrefs.HasKey("TotalCoin"));
		Assert.Equal(1, PlayerPrefs.GetInt("SoundButton"));
		Run("send OnSoundButton");
		Assert.Equal("sound_off", Sprite("SoundButton"));
		Assert.Equal(0f, GameObject.Find("MainMenu").GetComponent<AudioSource>().volume);
		// The same path is assigned again before the second Start, so the sound state checked next
		// is the one that was saved.
		PlayerPrefs.path = PlayerPrefs.path;
		Start("MenuScreen");
		Assert.Equal("sound_off", Sprite("SoundButton"));
		Assert.Equal(0f, GameObject.Find("MainMenu").GetComponent<AudioSource>().volume);
		Run("send OnSoundButton");
		Assert.Equal("sound_on", Sprite("SoundButton"));
		Assert.Equal(1f, GameObject.Find("MainMenu").GetComponent<AudioSource>().volume);
		Assert.Equal(1, PlayerPrefs.GetInt("SoundButton"));
	}

	[Fact]
	public void The_score_button_signs_in_first_then_shows_the_leaderboards()
	{
		Start("MenuScreen");
		Run("send OnScoreButton");
		Assert.Equal(1, Count("host onSignInButtonClicked(): signed in"));
		Assert.Equal(0, Count("host onShowLeaderboardsRequested()"));
		// Once signed in, the second press asks for leaderboards without signing in again, so the
		// sign-in count stays at 1.
		Run("send OnScoreButton");
		Assert.Equal(1, Count("host onSignInButtonClicked(): signed in"));
		Assert.Equal(1, Count("host onShowLeaderboardsRequested()"));
	}

	[Fact]
	public void A_raised_menu_flag_restores_the_menu_once()
	{
		Start("MenuScreen");
		// Escape first moves to the exit panel so that the restore is visible, and ads-hidden
		// calls are counted beforehand so the restore must add exactly one.
		Run("key Escape");
		int hidden = Count("host hideAds(True)");
		gamelogic_engine.is_active_menu = true;
		Run("wait 0.5");
		OnlyShown("Panel_MenuScreen");
		// The flag is cleared after it is handled, which is why the menu is restored only once.
		Assert.False(gamelogic_engine.is_active_menu);
		Assert.Equal(hidden + 1, Count("host hideAds(True)"));
	}
}
