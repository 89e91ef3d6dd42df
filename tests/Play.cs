/*
 * Shared by the tests: each test starts from a fresh prefs file, a fresh host activity and the
 * scripts' statics as a new launch has them, with standard output captured; the scenes load
 * through the player. Tests run one at a time: the scripts hold static state.
 */
using System;
using System.IO;
using System.Reflection;
using com.games.apps.main;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class PlayTest
{
	protected readonly StringWriter output = new StringWriter();

	protected PlayTest()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		MainPanelActivity.ctx = new MainPanelActivity();
		Time.timeScale = 1f;
		Input.acceleration = Vector3.zero;
		Engine.errors = 0;
		FreeRunMainMenu.StartCellsStraight = 0;
		GamePlayHUDScript.CoinsText = "0";
		testfile.amountForVideo = 0;
		gamelogic_engine.is_active_menu = false;
		Console.SetOut(output);
	}

	protected static void Start(string scene) { Player.Host.Start(scene); }

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands) Player.Host.Run(command);
	}

	protected static bool Shown(string name) { return GameObject.Find(name) != null; }

	protected static string Label(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

	protected static string Sprite(string name) { return GameObject.Find(name).GetComponent<UI2DSprite>().sprite2D.name; }

	/// <summary>A script's private field, read as the test needs it.</summary>
	protected static T Get<T>(object script, string field)
	{
		return (T)script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(script);
	}
}
