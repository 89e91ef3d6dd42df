/*
 * The world ranking screen (ScoreBoard: ScoreUI) against the score board stand-in, started here on
 * a free loopback port and reached through the proxy setting, as http_proxy does for the player.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>
/// Starts a ScoreServer on a temp file for each test, points HttpClient's default proxy at it,
/// writes records into the file and opens the ScoreBoard scene, then reads back the ten Name_ rows,
/// the notice text and the tab sprites. Records are dated relative to today, so the period filters
/// are checked against the current calendar. Dispose stops the server after each test.
/// </summary>
public class ScoreBoardTests : PlayTest, IDisposable
{
	readonly string file = Path.GetTempFileName();
	readonly TcpListener server;
	/// <summary>
	/// Records with this uid count as the current player's own.
	/// </summary>
	static readonly string Me = SystemInfo.deviceUniqueIdentifier;

	public ScoreBoardTests()
	{
		// Port 0 lets the system choose a free port, which is then read from LocalEndpoint.
		server = ScoreServer.Server.Start(file, 0);
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
	}

	public void Dispose() { server.Stop(); }

	static string Record(int score, string name, string uid, double daysAgo)
	{
		// The fields are joined with "##"; the 3 and the 2 show up as three stars and the
		// character_2 icon. The date is today's midnight minus daysAgo: 0.001 days is 86.4 s,
		// giving 23:58:33 yesterday.
		return score + "##" + name + "##3##2##" + uid + "##IN##India##" + DateTime.Today.AddDays(-daysAgo).ToString("yyyy-MM-dd HH:mm:ss");
	}

	void Open(IEnumerable<string> records)
	{
		File.WriteAllLines(file, records);
		Start("ScoreBoard");
		// Waits up to 10 s in 0.1 s steps while the notice reads Loading, and stops at once if no
		// notice is shown.
		for (int i = 0; i < 100 && Notice() != null && Notice().StartsWith("Loading"); i++) Run("wait 0.1");
	}

	static string Notice() { return Shown("NoticeBoardText") ? Label("NoticeBoardText") : null; }

	/// <summary>
	/// Names of the rows 0 to 9 that exist, from top to bottom.
	/// </summary>
	static string[] Names() { return Enumerable.Range(0, 10).Where(i => Shown("Name_" + i)).Select(i => Label("Name_" + i)).ToArray(); }

	[Fact]
	public void The_ranking_shows_the_rows_around_my_record_of_today_and_the_top_ten()
	{
		List<string> records = Enumerable.Range(1, 14).Select(i => Record(1000 + i * 10, "P" + i, "uid" + i, 0)).ToList();
		records.Add(Record(500, "Me", Me, 0));
		records.Add(Record(9000, "Old", "old", 400));
		Open(records);
		Assert.Null(Notice());
		Assert.Equal(new[] { "P5", "P4", "P3", "P2", "P1", "Me" }, Names());
		Assert.Equal("10", Label("Number_0"));
		Assert.Equal("15", Label("Number_5"));
		Assert.Equal("500", Label("Score_5"));
		Assert.Equal("IN", Label("Country_5"));
		Assert.Equal("character_2", GameObject.Find("Icon_5").GetComponent<UISprite>().spriteName);
		Assert.True(Shown("Star_3_5"));
		Assert.False(Shown("Star_4_5"));
		Assert.Equal("strip_selected", GameObject.Find("Strip_5_5").GetComponent<UISprite>().spriteName);
		Assert.Equal("strip_unselected", GameObject.Find("Strip_4_4").GetComponent<UISprite>().spriteName);
		Assert.Equal("My_world_ranking_on", GameObject.Find("MyWorldRanking").GetComponent<UISprite>().spriteName);
		Run("send ClickOnTopTen");
		// Top ten lists 1140 (P14) down to P5.
		Assert.Equal(new[] { "P14", "P13", "P12", "P11", "P10", "P9", "P8", "P7", "P6", "P5" }, Names());
		Assert.Equal("1", Label("Number_0"));
		Assert.Equal("top_ten_on", GameObject.Find("Top10Players").GetComponent<UISprite>().spriteName);
		Run("key Escape");
		Assert.Contains("host hideAds(False)", output.ToString());
		Assert.Equal("MenuScreen", Application.loadedLevelName);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void Week_and_month_keep_only_their_records_in_both_rankings()
	{
		// Whether yesterday falls in this week or month, and whether eight days ago falls in this
		// month, depends on today's date; yesterday is outside the week only on a Sunday.
		bool yesterdayInWeek = DateTime.Now.DayOfWeek != DayOfWeek.Sunday, yesterdayInMonth = DateTime.Now.Day != 1, eightDaysInMonth = DateTime.Now.Day > 8;
		Open(new[] { Record(3000, "Yesterday", "y", 1), Record(2000, "Me", Me, 0), Record(1500, "EightDays", "e", 8), Record(1000, "Old", "o", 400) });
		Assert.Equal(new[] { "Me" }, Names());
		Run("send OnWeekClick");
		Assert.Equal("week_selected", GameObject.Find("WeekSprite").GetComponent<UISprite>().spriteName);
		Assert.Equal("today_unselected", GameObject.Find("TodaySprite").GetComponent<UISprite>().spriteName);
		Assert.Equal(yesterdayInWeek ? new[] { "Yesterday", "Me" } : new[] { "Me" }, Names());
		Run("send OnMonthClick");
		Assert.Equal("month_selected", GameObject.Find("MonthSprite").GetComponent<UISprite>().spriteName);
		string[] month = new[] { yesterdayInMonth ? "Yesterday" : null, "Me", eightDaysInMonth ? "EightDays" : null }.Where(n => n != null).ToArray();
		Assert.Equal(month, Names());
		// Switching to top ten and back to month keeps the month list, while world ranking resets
		// the period to today.
		Run("send ClickOnTopTen", "send OnMonthClick");
		Assert.Equal(month, Names());
		Run("send ClickOnWorldRanking");
		Assert.Equal("today_selected", GameObject.Find("TodaySprite").GetComponent<UISprite>().spriteName);
		Assert.Equal(new[] { "Me" }, Names());
	}

	[Fact]
	public void No_record_of_mine_today_even_late_yesterday_an_empty_board_or_no_server_say_so()
	{
		// My record from 23:58 yesterday does not count as today, so the notice says none was
		// found. An empty board and a stopped server both show the try-again notice.
		Open(new[] { Record(3000, "Other", "o", 0), Record(2000, "Me", Me, 0.001) });
		Assert.Equal("No Record Found", Notice());
		Assert.Empty(Names());
		Open(new string[0]);
		Assert.Equal("Please try again later.", Notice());
		server.Stop();
		Open(new[] { Record(2000, "Me", Me, 0) });
		Assert.Equal("Please try again later.", Notice());
		Run("send okButtonClick");
		Assert.Equal("MenuScreen", Application.loadedLevelName);
	}
}
