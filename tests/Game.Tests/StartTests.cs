/*
 * Checks the opening menu, a new game's starting state, the hook's swing and an empty return, the
 * worm's crawl and the first gold delivery, each from a freshly built scene.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void WormCrawlsTurnsBackAndStopsWhenNotMoving()
	{
		Play.Start("click btnNewGame");
		GameObject worm = Play.Find("Worm");
		float x = worm.transform.position.x;
		Play.Do("wait 1");
		// After one second the worm is 0.5 to the right. It is at that x again after four more
		// seconds, and it stays there once moving is false.
		Assert.Equal(x + 0.5f, worm.transform.position.x, 0.05);
		Play.Do("wait 4");
		Assert.Equal(x + 0.5f, worm.transform.position.x, 0.05);
		worm.GetComponent<WormMovement>().moving = false;
		Play.Do("wait 1");
		Assert.Equal(x + 0.5f, worm.transform.position.x, 0.05);
	}

	[Fact]
	public void StartShowsTheMenuWithoutResumeAndPauses()
	{
		Play.Start();
		Assert.NotNull(Play.Find("Menu"));
		Assert.NotNull(Play.Find("btnNewGame"));
		Assert.Null(Play.Find("btnResume"));
		Assert.True(Play.Game.isPaused());
		Assert.NotNull(StartApp.StartAppWrapper.banner);
	}

	[Fact]
	public void NewGameClosesTheMenuAndRuns()
	{
		Play.Start("click btnNewGame");
		Assert.Null(Play.Find("Menu"));
		Assert.False(Play.Game.isPaused());
		Assert.Null(StartApp.StartAppWrapper.banner);
		Assert.Equal("Money: 0 $", Play.Text("txtMoney"));
		Assert.Equal("Goal: 262 $", Play.Text("txtGoal"));
		Assert.Equal("Level: 1", Play.Text("txtLevel"));
		Assert.Equal("1", Play.Text("txtBombTimer"));
		Assert.Equal("1", Play.Text("txtPowerUp"));
	}

	[Fact]
	public void HookSwingsWithinMaxAnglesAndTheGearTurnsOnlyWhileItMoves()
	{
		Play.Start("click btnNewGame");
		Transform gear = Play.Find("Gear").transform;
		float min = 0, max = 0;
		// 600 waits of 0.03 seconds give 18 seconds of swinging to record the extreme angles,
		// which must reach MaxAngles each way within 1.
		for (int i = 0; i < 600; i++) {
			Play.Do("wait 0.03");
			min = System.Math.Min(min, Example.Scene.Angle());
			max = System.Math.Max(max, Example.Scene.Angle());
		}
		Assert.InRange(max, Play.Move.MaxAngles - 1, Play.Move.MaxAngles + 1);
		Assert.InRange(min, -Play.Move.MaxAngles - 1, -Play.Move.MaxAngles + 1);
		// The gear stays unturned while the hook only swings, and it turns once a tap fires the
		// hook.
		Assert.Equal(Quaternion.identity, gear.rotation);
		Play.Do("click btnTap", "wait 0.3");
		Assert.NotEqual(Quaternion.identity, gear.rotation);
	}

	[Fact]
	public void TapTowardAWallBringsTheHookBackEmptyAndSwinging()
	{
		Play.Start("click btnNewGame");
		// Aiming at 15 sends the hook toward a wall, so it returns empty: no money, and all 5
		// items remain under the level controller.
		Play.Aim(() => 15);
		Play.Do("wait 0.5");
		Assert.Equal(StationKeys.STATUS_FIRING, Play.Move.getStatus());
		Play.Back();
		Assert.Equal(StationKeys.STATUS_ROTATING, Play.Move.getStatus());
		Assert.Equal(0, Board.getBoard().getScore());
		Assert.Equal(5, GameObject.FindGameObjectWithTag(Tags.LEVEL_CONTROLLER).GetComponentsInChildren<Item>().Length);
	}

	[Fact]
	public void GoldBroughtBackRaisesTheMoneyAndFloatsItsScore()
	{
		Play.Start("click btnNewGame");
		Play.Catch("GoldSmall");
		Assert.Null(Play.Find("GoldSmall"));
		Assert.Equal("Money: 100 $", Play.Text("txtMoney"));
		Assert.Equal("+100", Play.Find("txtText").GetComponent<TextMesh>().text);
		// The floating score is gone within 2.5 seconds.
		Play.Do("wait 2.5");
		Assert.Null(Play.Find("CashFloat"));
	}
}
