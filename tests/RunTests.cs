/*
 * The run (FreeRun): the track, the runner's moves and the rules that kill it, the HUD's counters,
 * the power-ups, pausing and the tutorial.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Dir = FreeRunPlay.ObjectDirection;
using Type = FreeRunPlay.ObjectType;

/// <summary>
/// Drives FreeRun in 0.03 s steps and reads the runner's private cell, cell timer and object by
/// reflection to choose its inputs, so a scripted player can survive the track or fail a chosen
/// cell on purpose. Tests change entries of m_cells, either their CellType or their item lists, to
/// force an obstacle or an item onto a given cell. Death is detected throughout by the runner
/// object becoming null.
/// </summary>
public class RunTests : PlayTest
{
	FreeRunPlay run;

	/// <summary>
	/// These are read again on every access, so they always reflect the current frame.
	/// </summary>
	FreeRunPlay.CellInfo Cell { get { return Get<FreeRunPlay.CellInfo>(run, "m_playerCell"); } }
	float Timer { get { return Get<float>(run, "m_playerTimer"); } }
	GameObject Runner { get { return Get<GameObject>(run, "m_player"); } }

	/// <summary>
	/// Gives the direction to the left: North to West, West to South, South to East, and East to
	/// North.
	/// </summary>
	static Dir LeftOf(Dir d) { return d == Dir.North ? Dir.West : d == Dir.West ? Dir.South : d == Dir.South ? Dir.East : Dir.North; }

	void StartRun(bool tutorialSeen = false)
	{
		// A TutorialValue of 100 marks the tutorial as seen; the tutorial test checks that this
		// exact value is saved.
		if (tutorialSeen) PlayerPrefs.SetInt("TutorialValue", 100);
		PlayerPrefs.SetInt("SoundButton", 1);
		Start("FreeRun");
		run = Object.FindObjectOfType<FreeRunPlay>();
	}

	/// <summary>One frame as a careful player: jumps gaps, crates and ledges, slides under roots and columns, turns at corners.</summary>
	void Play(bool swipe = false)
	{
		FreeRunPlay.CellInfo cell = Cell;
		Dir previous = Get<Dir>(run, "m_previousCellDirection");
		string key = null;
		// Inputs are sent only from timer 0.15 on. A slide is sent before 0.6 if the runner is not
		// already sliding, and a jump for other obstacle cells before 0.7 if m_playerJump is at or
		// below −1. A Run cell facing away from the previous direction is a corner and gets a turn
		// unless one is already queued; for example, going from North to West gives LeftOf(North)
		// = West, so LeftArrow.
		if (Timer >= 0.15f)
		{
			if (cell.CellType == Type.DuckObstacle) key = Get<float>(run, "m_playerSlide") <= 0f && Timer < 0.6f ? "DownArrow" : null;
			else if (cell.CellType != Type.Run) key = Get<float>(run, "m_playerJump") <= -1f && Timer < 0.7f ? "UpArrow" : null;
			else if (cell.CellDirection != previous && Get<Dir>(run, "m_playerNextDirection") != cell.CellDirection) key = LeftOf(previous) == cell.CellDirection ? "LeftArrow" : "RightArrow";
		}
		// Each call sends exactly one command: a wait when no input is due, otherwise the key or
		// the matching swipe.
		if (key == null) Run("wait 0.03");
		else if (swipe) Run(Swipes[key]);
		else Run("key " + key);
	}

	/// <summary>
	/// Each swipe moves 300 along one screen axis, with positive y meaning up.
	/// </summary>
	static readonly Dictionary<string, string> Swipes = new Dictionary<string, string>
	{
		{ "UpArrow", "swipe 0 300" }, { "DownArrow", "swipe 0 -300" }, { "LeftArrow", "swipe -300 0" }, { "RightArrow", "swipe 300 0" }
	};

	void Play(float seconds)
	{
		// Thirty calls per second requested, so 3.5 s makes 105 calls.
		for (int i = 0; i < seconds * 30; i++) Play();
	}

	[Fact]
	public void A_careful_runner_stays_alive_while_the_track_grows_and_the_HUD_counts()
	{
		StartRun(true);
		// A fresh track starts with 13 cells.
		Assert.Equal(13, run.m_cells.Count);
		FreeRunPlay.CellInfo first = run.m_cells[0];
		HashSet<Type> seen = new HashSet<Type>();
		bool turned = false, banner = false;
		for (int i = 0; i < 30 * 90; i++)
		{
			Play();
			// The distance banner counts as shown once it drops below y 300.
			banner |= GameObject.Find("DistanceShow").transform.localPosition.y < 300f;
			seen.Add(Cell.CellType);
			turned |= Cell.CellDirection != Dir.North;
			Assert.True(Runner != null, "the runner died on a " + Cell.CellType + " cell");
		}
		// By the end, the first cell has been removed and its model destroyed, and the track holds
		// at most 26 cells, twice the starting 13.
		Assert.DoesNotContain(first, run.m_cells);
		Assert.True(first.CellModel == null);
		Assert.True(run.m_cells.Count <= 26);
		Assert.True(turned);
		Assert.True(seen.Count > 2);
		int distance = int.Parse(Label("DistanceLabel2").Split(' ')[0]);
		Assert.InRange(distance, 600, 1000);
		Assert.True(int.Parse(Label("CoinLabel")) > 0);
		Assert.True(banner);
		// The number on DistanceLabel minus 10 must be a multiple of 250, for example 260 or 510.
		Assert.Equal(0, (int.Parse(Label("DistanceLabel").Split(' ')[0]) - 10) % 250);
		Assert.InRange(Vector3.Distance(Camera.main.transform.position, Runner.transform.position), 5f, 15f);
		Assert.Equal(0, Engine.errors);
	}

	/// <summary>Runs frames, pressing the action once the runner is in the target cell at the timer given, until it has left that cell.</summary>
	void Meet(FreeRunPlay.CellInfo target, string action, float at = 0.2f)
	{
		// The loop ends once the runner is in the cell after the target with timer 0.8, so the
		// target must not be the last cell in m_cells.
		FreeRunPlay.CellInfo after = run.m_cells[run.m_cells.IndexOf(target) + 1];
		bool done = action == null;
		// The loop is capped at 180 frames and stops early on death.
		for (int i = 0; i < 30 * 6 && Runner != null && (Cell != after || Timer < 0.8f); i++)
		{
			// The action fires only once, on the first frame in the target cell with Timer at or
			// above `at`; a null action just runs through the cell.
			if (!done && Cell == target && Timer >= at) { done = true; Run(action); }
			else Run("wait 0.03");
		}
	}

	[Theory]
	[InlineData(Type.JumpObstacle, null, true)]
	[InlineData(Type.JumpObstacle, "key UpArrow", false)]
	[InlineData(Type.JumpGap, null, true)]
	[InlineData(Type.JumpGap, "key Space", false)]
	[InlineData(Type.DuckObstacle, null, true)]
	[InlineData(Type.DuckObstacle, "key UpArrow", true)]
	[InlineData(Type.DuckObstacle, "key DownArrow", false)]
	[InlineData(Type.LedgeLeft, null, true)]
	[InlineData(Type.LedgeLeft, "tilt 1", true)]
	[InlineData(Type.LedgeLeft, "tilt -1", false)]
	[InlineData(Type.LedgeRight, "tilt 1", false)]
	[InlineData(Type.LedgeRight, "key UpArrow", false)]
	public void A_missed_move_kills_the_runner(Type type, string action, bool dies)
	{
		StartRun();
		// Cell 3 is forced to the tested type. For example, a jump over a duck obstacle dies,
		// while a ledge on the left is survived only with tilt −1.
		run.m_cells[3].CellType = type;
		Meet(run.m_cells[3], action);
		Assert.Equal(dies, Runner == null);
		if (!dies) return;
		Run("wait 0.1");
		// A gap death shows the character clone, while other deaths show WithoutMagnet(Clone); the
		// magnet variant must never appear.
		string ragdoll = type == Type.JumpGap ? "U_Character_REF 1(Clone)" : "WithoutMagnet(Clone)";
		Assert.True(Shown(ragdoll));
		Assert.False(Shown("WithMagnet(Clone)"));
		Assert.Contains("sound Fall", output.ToString());
	}

	/// <summary>Plays on until a corner lies at least that many cells ahead, and returns it.</summary>
	FreeRunPlay.CellInfo NextCorner(int ahead)
	{
		// Keeps playing until such a corner exists; there is no frame cap.
		while (true)
		{
			int i = run.m_cells.IndexOf(Cell);
			// A corner is a cell whose direction differs from the previous cell's; with the runner
			// in cell 4 and ahead = 2, the search starts at cell 6.
			for (int j = i + ahead; j < run.m_cells.Count; j++)
				if (run.m_cells[j].CellDirection != run.m_cells[j - 1].CellDirection) return run.m_cells[j];
			Play();
		}
	}

	[Fact]
	public void A_missed_turn_kills_and_a_tilt_shifts_the_runner()
	{
		StartRun();
		Run("tilt 1", "wait 0.5");
		Assert.True(Runner.transform.position.x > 0.1f);
		Run("tilt 0");
		FreeRunPlay.CellInfo corner = NextCorner(2);
		while (run.m_cells.IndexOf(Cell) < run.m_cells.IndexOf(corner) - 1) Play();
		Assert.True(Runner != null);
		Meet(corner, null);
		Assert.True(Runner == null);
	}

	/// <summary>Puts a new item on the runner's path through the cell's middle, at the height given.</summary>
	GameObject Place(string prefab, FreeRunPlay.CellInfo cell, float height, float aside = 0f)
	{
		// The position is the cell's middle shifted right by aside, with y replaced by height.
		Vector3 at = cell.CellPosition + Vector3.right * aside;
		at.y = height;
		return (GameObject)Object.Instantiate(Resources.Load(prefab), at, Quaternion.identity);
	}

	[Fact]
	public void A_magnet_pulls_near_coins_and_its_bar_runs_down_over_ten_seconds()
	{
		StartRun();
		// Every existing coin and magnet is destroyed and the lists are cleared, so only the items
		// placed below remain in them.
		foreach (FreeRunPlay.CellInfo cell in run.m_cells) foreach (GameObject coin in cell.m_coins) Object.Destroy(coin);
		foreach (FreeRunPlay.CellInfo cell in run.m_cells) foreach (GameObject magnet in cell.m_magneets) Object.Destroy(magnet);
		foreach (FreeRunPlay.CellInfo cell in run.m_cells) { cell.m_coins.Clear(); cell.m_magneets.Clear(); }
		// Coins sit 0.8 to the side: the one before the magnet is not collected (the label stays
		// 0), and the one after it is.
		run.m_cells[2].m_coins.Add(Place("RunPrefabs/coin_d", run.m_cells[2], 0.8f, 0.8f));
		run.m_cells[3].m_magneets.Add(Place("magnet/Magnet", run.m_cells[3], 1f));
		run.m_cells[4].m_coins.Add(Place("RunPrefabs/coin_d", run.m_cells[4], 0.8f, 0.8f));
		Play(3.5f);
		Assert.Equal("0", Label("CoinLabel"));
		Assert.False(Shown("MagnetPowerBar"));
		Play(1.2f);
		Assert.True(Shown("MagnetPowerBar"));
		// The bar is full at pickup, between 0.1 and 0.95 three seconds later, and gone 8 s after
		// that.
		Assert.Equal(1f, GameObject.Find("MagnetPowerBar").GetComponent<UISlider>().value);
		Play(1.5f);
		Assert.Equal("1", Label("CoinLabel"));
		Play(3f);
		Assert.InRange(GameObject.Find("MagnetPowerBar").GetComponent<UISlider>().value, 0.1f, 0.95f);
		Play(8f);
		Assert.False(Shown("MagnetPowerBar"));
		Assert.Equal(1, FreeRunMainMenu.TotalMagnets);
	}

	[Fact]
	public void A_shield_shows_its_effect_and_takes_obstacles_and_corners_by_itself()
	{
		StartRun();
		FreeRunPlay.CellInfo cornerCell = NextCorner(5);
		int corner = run.m_cells.IndexOf(cornerCell);
		// The shield sits three cells before the corner and a duck obstacle one cell before it.
		FreeRunPlay.CellInfo shield = run.m_cells[corner - 3], after = run.m_cells[corner + 1];
		shield.m_shields.Add(Place("Shield/Shield", shield, 0.9f));
		run.m_cells[corner - 1].CellType = Type.DuckObstacle;
		Assert.False(Shown("ShieldEffectSubtleGold"));
		while (Cell != shield || Timer < 0.6f) Play();
		Assert.True(Shown("ShieldEffectSubtleGold"));
		while (Runner != null && Cell != after) Run("wait 0.03");
		Assert.True(Runner != null);
		Assert.Equal(cornerCell.CellDirection, Get<Dir>(run, "m_playerDirection"));
		Run("wait 10");
		Assert.False(Shown("ShieldEffectSubtleGold"));
		Assert.Equal(1, FreeRunMainMenu.TotalShields);
	}

	[Fact]
	public void Pause_stops_the_runner_and_the_menu_button_leaves()
	{
		StartRun();
		// Pausing sets timeScale to 0, and the runner's z stays the same through a further wait.
		Run("wait 1", "send OnPauseButton");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("pause_off", Sprite("PauseButton"));
		Assert.True(Shown("MainMenuButton"));
		Vector3 at = Runner.transform.position;
		Run("wait 1");
		Assert.Equal(at.z, Runner.transform.position.z);
		Run("send OnPauseButton", "wait 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("pause_on", Sprite("PauseButton"));
		Assert.False(Shown("MainMenuButton"));
		Assert.True(Runner.transform.position.z > at.z);
		// An application pause also sets timeScale to 0, and leaving through the menu button sets
		// it back to 1.
		Run("send OnApplicationPause");
		Assert.Equal(0f, Time.timeScale);
		Run("send OnMenuButton", "wait 0.1");
		Assert.Equal("MenuScreen", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void The_first_run_teaches_each_move_by_swipes_and_saves_that_it_was_seen()
	{
		// The tutorial looks once a second, so on some tracks it misses a corner and waits for another
		// run: this track brings each kind of cell while it looks.
		Random.seed = 1;
		StartRun();
		List<string> shown = new List<string>();
		// The loop stops as soon as TutorialValue is saved, with a cap of 7200 frames.
		for (int i = 0; i < 30 * 240 && !PlayerPrefs.HasKey("TutorialValue"); i++)
		{
			Play(true);
			Assert.True(Runner != null, "the runner died on a " + Cell.CellType + " cell");
			// Each distinct tutorial text is recorded in the order it first appears.
			if (Shown("TutorialText") && !shown.Contains(Label("TutorialText"))) shown.Add(Label("TutorialText"));
		}
		Assert.Equal(100, PlayerPrefs.GetInt("TutorialValue"));
		Assert.Equal("Tilt your Device", shown[0]);
		// Tilt must come first, and all five texts are compared after sorting.
		Assert.Equal(new[] { "Swipe Down", "Swipe Left", "Swipe Right", "Swipe Up", "Tilt your Device" }, shown.OrderBy(t => t));
	}
}
