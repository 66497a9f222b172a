/*
 * Plays whole rounds to check catching, scoring, bombs, power-ups, level timing, goals and the
 * shop. Tests aim the hook at named items with Play.Catch or Play.Aim. They poll in 0.03-second
 * waits, bounded by a loop count, for a state such as an explosion or a held item, then assert on
 * scores, counters and active objects.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PlayTests
{
	[Fact]
	public void WormGrabbedStopsAndIsDeliveredForItsScore()
	{
		Play.Start("click btnNewGame");
		WormMovement worm = Play.Find("Worm").GetComponent<WormMovement>();
		Play.Catch("Worm");
		Assert.False(worm.moving);
		Assert.Null(Play.Find("Worm"));
		Assert.Equal(50, Board.getBoard().getScore());
	}

	[Fact]
	public void EachBoxOutcomeTakesEffect()
	{
		HashSet<string> seen = new HashSet<string>();
		Play.Start("click btnNewGame");
		// Box outcomes vary, so up to 80 fresh games are played until all five kinds are seen:
		// time, money, +1 Bomb, +1 Power and Hello !.
		for (int i = 0; i < 80 && seen.Count < 5; i++) {
			Play.Do("click btnMenu", "click btnNewGame");
			Play.Catch("Box");
			string said = Play.Find("txtText").GetComponent<TextMesh>().text;
			int money = Board.getBoard().getScore();
			float added = Play.Game.getTotalTime() - Play.Game.totalTime;
			if (said.EndsWith(" (sec)")) {
				// For "+10 (sec)", the range [1..^6] drops the first character and the six
				// characters " (sec)", leaving "10".
				Assert.Equal(int.Parse(said[1..^6]), added);
				said = "time";
			} else if (said.StartsWith("+1 ") || said == "Hello !") {
				// A bomb or power-up box raises only its own counter from 1 to 2, Hello ! raises
				// neither, and none of them adds money.
				Assert.Equal(said == "+1 Bomb" ? "2" : "1", Play.Text("txtBombTimer"));
				Assert.Equal(said == "+1 Power" ? "2" : "1", Play.Text("txtPowerUp"));
				Assert.Equal(0, money);
			} else {
				Assert.Equal(int.Parse(said), money);
				said = "money";
			}
			Assert.True(said == "time" || added == 0);
			seen.Add(said);
		}
		Assert.Equal(5, seen.Count);
	}

	[Fact]
	public void BombTouchedAddsItsScoreExplodesAndTheHookComesBackEmpty()
	{
		Play.Start("click btnNewGame");
		GameObject bomb = Play.Find("Bomb");
		Play.Aim(() => Play.AngleTo(bomb));
		// Waits up to 100 steps for the explosion; the asserts below show the hook is already
		// heading back when it appears.
		for (int i = 0; i < 100 && Play.Find("Explosion") == null; i++) {
			Play.Do("wait 0.03");
		}
		Assert.Null(Play.Find("Bomb"));
		Assert.Equal(-50, Board.getBoard().getScore());
		Assert.Equal("-50", Play.Find("txtText").GetComponent<TextMesh>().text);
		Assert.Equal(StationKeys.STATUS_GOBACK, Play.Move.getStatus());
		Play.Do("wait 0.5");
		Assert.Null(Play.Find("Explosion"));
		Play.Back();
		Assert.Null(StationController.getStationController().getCatchingObject());
		// The score is still -50 once the hook returns, so the bomb is counted once and nothing is
		// delivered.
		Assert.Equal(-50, Board.getBoard().getScore());
	}

	[Fact]
	public void BombTimerDestroysTheHeldItemAndIsRefusedWithNothingHeldOrNoneLeft()
	{
		// This first click comes with nothing held and must be refused: no BombTimer object
		// appears and the count stays 1.
		Play.Start("click btnNewGame", "click btnBombTimer");
		Assert.Null(Play.Find("BombTimer"));
		Assert.Equal(1, Play.Game.CurrentBombTimer);
		GameObject gold = Play.Find("GoldBig");
		Play.Aim(() => Play.AngleTo(gold));
		for (int i = 0; i < 100 && StationController.getStationController().getCatchingObject() == null; i++) {
			Play.Do("wait 0.03");
		}
		// With GoldBig held, the bomb timer is used: the count drops to 0, its object appears at
		// the hook's start point, and GoldBig is destroyed rather than delivered, so the score
		// stays 0.
		Play.Do("click btnBombTimer");
		Assert.Equal("0", Play.Text("txtBombTimer"));
		Assert.Equal(Play.Move.getStartPoint().transform.position, Play.Find("BombTimer").transform.position);
		Play.Back();
		Assert.Null(Play.Find("GoldBig"));
		Assert.Equal(0, Board.getBoard().getScore());
		gold = Play.Find("GoldSmall");
		Play.Aim(() => Play.AngleTo(gold));
		// With no bomb timers left, the click is refused even while GoldSmall is being pulled in,
		// and GoldSmall is delivered for 100.
		Play.Do("wait 0.5", "click btnBombTimer");
		Assert.Null(Play.Find("BombTimer"));
		Assert.Equal(0, Play.Game.CurrentBombTimer);
		Play.Back();
		Assert.Equal(100, Board.getBoard().getScore());
	}

	[Fact]
	public void PowerUpSpeedsTheHookForItsTimeAndIsRefusedAtZero()
	{
		Play.Start("click btnNewGame", "click btnPowerUp");
		Assert.Equal("0", Play.Text("txtPowerUp"));
		Assert.Equal(100, Play.Move.increaseSpeed);
		GameObject effect = Play.Find("PowerUpEffect");
		Play.Do("wait 0.5");
		Assert.NotEqual(Quaternion.identity, effect.transform.rotation);
		Assert.InRange(effect.GetComponent<SpriteRenderer>().color.a, 0.4f, 0.6f);
		// A second click with none left changes nothing. After 15 seconds the speed bonus is back
		// to 0 and the effect is destroyed.
		Play.Do("click btnPowerUp", "wait 15");
		Assert.Equal(0, Play.Move.increaseSpeed);
		Assert.Null(Play.Find("PowerUpEffect"));
		Assert.Equal(0, Play.Game.CurrentPowerUp);
	}

	[Fact]
	public void TimerCountsDownAndTimeOutEndsTheGameUnderTheGoal()
	{
		Play.Start("click btnNewGame", "wait 1");
		// One second in, the timer shows 0:59, so a level lasts 60 seconds; with no money, the
		// timeout ends the game.
		Assert.Equal("0:59", Play.Text("Timer"));
		Play.Do("wait 60");
		Assert.True(Play.Game.isEnded());
		Assert.NotNull(Play.Find("Menu"));
	}

	[Fact]
	public void TimeOutWithTheGoalMetGoesToTheNextLevel()
	{
		Play.Start("click btnNewGame");
		Play.Catch("GoldBig");
		// 250 from GoldBig plus 100 from GoldSmall makes 350, above the goal of 262, so the
		// timeout advances to level 2.
		Play.Catch("GoldSmall");
		Play.Do("wait 60");
		Assert.False(Play.Game.isEnded());
		Assert.Equal("Level: 2", Play.Text("txtLevel"));
		Assert.NotNull(Play.Find("NextPanel"));
	}

	[Fact]
	public void CollectingEveryItemOpensTheNextLevelPanelWhichContinues()
	{
		Play.Start("click btnNewGame");
		foreach (string item in new[] { "GoldSmall", "GoldBig", "Worm", "Box" }) {
			Play.Catch(item);
		}
		Assert.NotNull(Play.Find("NextPanel"));
		Assert.True(Play.Game.isPaused());
		Assert.Equal("Goal: 734 $", Play.Text("txtGoal"));
		Play.Do("click btnResume", "wait 0.1");
		Assert.Null(Play.Find("NextPanel"));
		Assert.False(Play.Game.isPaused());
	}

	[Fact]
	public void NextLevelButtonShowsAtTheGoalAndAdvancesToTheEnd()
	{
		Play.Start("click btnNewGame");
		Play.Catch("GoldBig");
		Assert.Null(Play.Find("btnNextLevel"));
		Play.Catch("GoldSmall");
		Play.Do("click btnNextLevel");
		Assert.Equal("Level: 2", Play.Text("txtLevel"));
		Assert.Null(Play.Find("btnNextLevel"));
		Play.Do("click btnResume");
		Play.Catch("GoldHuge");
		Play.Do("click btnNextLevel", "wait 0.1");
		Assert.True(Play.Game.isEnded());
		Assert.Null(Play.Find("btnResume"));
		Assert.Equal(Board.getBoard().getScore() + "", Play.Find("Slot1").transform.Find("Score").GetComponent<UnityEngine.UI.Text>().text);
	}

	[Fact]
	public void ShopSellsWhatTheRemainingMoneyCovers()
	{
		Play.Start("click btnNewGame");
		Play.Catch("GoldBig");
		Play.Catch("GoldSmall");
		Play.Do("click btnNextLevel", "click btnBuyBombTimer");
		Assert.Equal(250, Board.getBoard().getScore());
		// The bomb timer costs 100 of the 350 earned, leaving 250, and the bomb count goes from 1
		// to 2.
		Assert.Equal("1", Play.Find("btnBuyBombTimer").transform.Find("txtQty").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal("100", Play.Text("txtPaid"));
		Assert.Equal("250", Play.Text("txtRemain"));
		Assert.Equal("2", Play.Text("txtBombTimer"));
		Play.Do("click btnBuyPowerUp");
		// The power-up is refused: money, remaining amount and count all stay unchanged, so it
		// costs more than 250.
		Assert.Equal(250, Board.getBoard().getScore());
		Assert.Equal("250", Play.Text("txtRemain"));
		Assert.Equal("1", Play.Text("txtPowerUp"));
	}

	[Fact]
	public void HookSpeedIsZeroWhileSwingingAndScaledByTheBonusLessTheLoad()
	{
		Play.Start();
		StationMovement move = Play.Move;
		Assert.Equal(0, move.getSpeed());
		// Speed is 0 in the starting state. Both going back and firing give 17 with a bonus of 100
		// and a load of 30.
		move.setStatus(StationKeys.STATUS_GOBACK);
		move.increaseSpeed = 100;
		move.decreaseBackSpeed = 30;
		Assert.Equal(17, move.getSpeed(), 0.001);
		move.setStatus(StationKeys.STATUS_FIRING);
		Assert.Equal(17, move.getSpeed(), 0.001);
	}

	[Fact]
	public void LevelGoalIsThreeQuartersOfItsItemsAccumulated()
	{
		Play.Start("click btnNewGame");
		Assert.Equal(350, GameObject.FindGameObjectWithTag(Tags.LEVEL_CONTROLLER).GetComponent<LevelController>().getTotalGoal());
		// The items total 350, and three quarters of that, 262.5, is truncated to 262. The next
		// level adds 472, giving the 734 shown on the level 2 panel.
		Assert.Equal(262, Play.Game.GoalScore);
		Play.Game.nextLevel();
		Assert.Equal(262 + 472, Play.Game.GoalScore);
	}
}
