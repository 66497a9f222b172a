/*
 * Drives the menus, score board, messages, sounds and share buttons through Play, which rebuilds
 * the scene over an emptied preferences file and sends console output into Play.log before running
 * its commands. Each test chains clicks and waits, then checks objects found by name, UI text,
 * PlayerPrefs or printed log lines. Play.Catch returns only after the hook swings again, so the
 * caught item has already been delivered.
 */
using System.Linq;
using System.Reflection;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Reads the Score text under the row SlotN; the row must be active, or Find returns null and
	/// this throws.
	/// </summary>
	static string Slot(int i) => Play.Find("Slot" + i).transform.Find("Score").GetComponent<Text>().text;

	[Fact]
	public void GameOverShowsTheMenuAndKeepsTheScores()
	{
		Play.Start("click btnNewGame");
		// GoldSmall brings 100, below the level goal of 262, so the timeout below ends the game
		// instead of advancing.
		Play.Catch("GoldSmall");
		Play.Do("wait 60");
		Assert.True(Play.Game.isEnded());
		Assert.NotNull(Play.Find("Menu"));
		Assert.Null(Play.Find("btnResume"));
		Assert.Equal("100", Slot(1));
		Assert.Equal(100, PlayerPrefs.GetInt(Keys.HIGHSCORE));
		Assert.Equal(1, PlayerPrefs.GetInt(Keys.HIGHLEVEL));
		Assert.Equal("High score: 100", Play.Text("txtHighscore"));
		Assert.Equal("High level: 1", Play.Text("txtHighLevel"));
		Assert.Equal("Score: 100", Play.Text("txtScore"));
	}

	[Fact]
	public void MenuButtonPausesAndResumeCloses()
	{
		// The short wait lets the pause take effect; the banner is expected only while the menu is
		// open.
		Play.Start("click btnNewGame", "click btnMenu", "wait 0.1");
		Assert.True(Play.Game.isPaused());
		Assert.NotNull(Play.Find("btnResume"));
		Assert.NotNull(StartApp.StartAppWrapper.banner);
		Play.Do("click btnResume", "wait 0.1");
		Assert.False(Play.Game.isPaused());
		Assert.Null(Play.Find("Menu"));
		Assert.Null(StartApp.StartAppWrapper.banner);
	}

	[Fact]
	public void ScoreBoardShowsTwoGamesBestFirst()
	{
		Play.Start("click btnNewGame");
		Play.Catch("GoldSmall");
		Play.Do("wait 60", "click btnNewGame");
		Play.Catch("GoldBig");
		Play.Do("wait 60");
		// Two games scoring 100 then 250 are listed best first, and the unused third row shows an
		// empty string.
		Assert.Equal(new[] { "250", "100", "" }, new[] { Slot(1), Slot(2), Slot(3) });
	}

	[Fact]
	public void ExitDialogSharesThenQuitsOrJustQuits()
	{
		// Every button must quit. The two share buttons first open their share address followed by
		// the app store link. Quit's empty address turns the check into asserting that no such
		// browser line was logged.
		foreach ((string button, string share) in new[] { ("btnFacebook", "https://www.facebook.com/sharer/sharer.php?u="), ("btnTwitter", "http://twitter.com/home?status="), ("btnQuit", "") }) {
			Play.Start("click btnExit");
			Assert.NotNull(Play.Find("ExitDialog"));
			Play.Do("click " + button);
			Assert.Equal(share != "", Play.log.ToString().Contains("browser: " + share + AdSharing.appStoreLink));
			Assert.Contains("ad: no exit ad for ExitGame", Play.log.ToString());
			Assert.True(Scene.quit);
		}
	}

	[Fact]
	public void ShareButtonsOpenTheShareAddresses()
	{
		Play.Start("click btnShareFacebook", "click btnShareTwitter");
		Assert.Contains("browser: https://www.facebook.com/sharer/sharer.php?u=" + AdSharing.appStoreLink, Play.log.ToString());
		Assert.Contains("browser: http://twitter.com/home?status=" + AdSharing.appStoreLink, Play.log.ToString());
		Assert.False(Scene.quit);
	}

	[Fact]
	public void LeaderboardSignsInReportsTheHighScoreAndDropsASecondClick()
	{
		Play.Start("click btnNewGame");
		Play.Catch("GoldSmall");
		// The second leaderboard click arrives while the first is still processing and must be
		// dropped, so exactly one sign-in and one report appear in the log.
		Play.Do("click btnMenu", "click btnShowLeaderboard", "click btnShowLeaderboard");
		Assert.Equal("Processing...", Play.Text("txtMsg"));
		Play.Do("wait 1.1");
		string log = Play.log.ToString();
		Assert.Single(log.Split('\n'), l => l.Contains("signing in"));
		Assert.Single(log.Split('\n'), l => l.Contains("score 100 reported"));
		Assert.Contains("play games: leaderboard YOUR_LEADERBOARD_ID, best 100", log);
		Assert.Equal("Your score posted.", Play.Text("txtMsg"));
	}

	[Fact]
	public void MessageHidesAfterItsTime()
	{
		Play.Start();
		Message.showMsg("Hello");
		CanvasGroup group = Message.getMessage().GetComponent<CanvasGroup>();
		Assert.Equal("Hello", Play.Text("txtMsg"));
		// The message is still fully visible at 4.9 seconds and hidden by 5.1, so its display time
		// lies between them.
		Play.Do("wait 4.9");
		Assert.Equal(1, group.alpha);
		Play.Do("wait 0.2");
		Assert.Equal(0, group.alpha);
		// Shown before its Start has run, with or without a CanvasGroup.
		Message early = new GameObject("Early").AddComponent<Message>();
		CanvasGroup earlyGroup = early.gameObject.AddComponent<CanvasGroup>();
		earlyGroup.alpha = 0;
		early.showMessage("Hello");
		Assert.Equal(1, earlyGroup.alpha);
		new GameObject("Bare").AddComponent<Message>().showMessage("Hello");
	}

	[Fact]
	public void DeliveryPlaysTheScoreSoundAtTheCameraAndStopsTheDragSound()
	{
		Play.Start("click btnNewGame");
		Play.Catch("GoldBig");
		string log = Play.log.ToString();
		int drag = log.IndexOf("sound: audio_drag_slow loops on Station");
		int score = log.IndexOf("sound: audio_get_score plays at " + Camera.main.transform.position);
		// InRange from 0 requires the drag loop line to exist and to come before the score sound.
		Assert.InRange(drag, 0, score);
		Assert.True(log.IndexOf("sound: audio_drag_slow stops on Station") > score);
		Assert.False(StationController.getStationController().GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void CallsNoScriptMakes()
	{
		Play.Start();
		MenuPanel menu = Play.Find("Menu").GetComponent<MenuPanel>();
		menu.setCaption("Game over");
		menu.setMessage("Try again");
		Assert.Equal("Game over", Play.Text("Caption"));
		Assert.Equal("Try again", menu.transform.Find("Message").GetComponent<Text>().text);
		// 256 and 512 are the single bits 1 << 8 and 1 << 9.
		Assert.Equal(256, Layers.getLayerMask(Layers.CELL).value);
		Assert.Equal(512, Layers.getLayerMask(Layers.BALL).value);
		StationController.getStationController().GetComponent<GizmosInfo>().OnDrawGizmos();
		Assert.Contains("gizmo: line from (0.00, 4.00, 0.00) to (0.00, -196.00, 0.00)", Play.log.ToString());
	}

	[Fact]
	public void ScoreBoardInsertsAboveTheFirstLowerScore()
	{
		Play.Start();
		ScoreBoard board = ScoreBoard.getScoreBoard();
		int[] Stored() => Enumerable.Range(1, 5).Select(i => PlayerPrefs.GetInt("SCB0" + i)).ToArray();
		PlayerPrefs.SetInt("SCB01", 50);
		PlayerPrefs.SetInt("SCB02", 30);
		PlayerPrefs.SetInt("SCB03", 10);
		// 40 goes above the first lower score, 30, into position 2, shifting 30 and 10 down one
		// row.
		Assert.Equal(2, board.validSequence(40));
		Assert.Equal(new[] { 50, 40, 30, 10, 0 }, Stored());
		// A tie goes below the equal score: 30 lands in position 4, 10 moves to row 5, and the old
		// 0 drops off.
		Assert.Equal(4, board.validSequence(30));
		Assert.Equal(new[] { 50, 40, 30, 30, 10 }, Stored());
		// 10 only ties the last row and finds no lower score, so it returns 0 and leaves the rows
		// untouched.
		Assert.Equal(0, board.validSequence(10));
		Assert.Equal(new[] { 50, 40, 30, 30, 10 }, Stored());
	}

	[Fact]
	public void TimerShowsMinutesAndTwoDigitSeconds()
	{
		MethodInfo display = typeof(Timer).GetMethod("getDisplayTime", BindingFlags.NonPublic | BindingFlags.Instance);
		Play.Start();
		Timer timer = Play.Find("Timer").GetComponent<Timer>();
		// 125.7 seconds is 2 minutes 5.7 seconds; the fraction is dropped and the seconds are
		// padded to two digits. 59.9 shows 0:59, so the value is truncated, not rounded.
		Assert.Equal("2:05", display.Invoke(timer, new object[] { 125.7f }));
		Assert.Equal("0:59", display.Invoke(timer, new object[] { 59.9f }));
	}
}
