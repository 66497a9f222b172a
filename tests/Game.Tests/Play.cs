using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scene as a user would, with what the devices printed kept in log.</summary>
static class Play
{
	public static StringWriter log;

	public static GameController Game => GameController.GetGameController();
	public static StationMovement Move => StationController.getStationController().getMovement();

	public static void Start(params string[] commands)
	{
		string prefs = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
		File.Delete(prefs);
		Console.SetOut(log = new StringWriter());
		Scene.Build(prefs);
		Do(commands);
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands) {
			Scene.Run(command, log);
		}
	}

	/// <summary>The last active object of that name, or null.</summary>
	public static GameObject Find(string name) => Engine.Active().LastOrDefault(g => g.name == name);

	public static string Text(string name) => Find(name).GetComponent<Text>().text;

	/// <summary>Waits until the swinging hook points at the angle, then taps.</summary>
	public static void Aim(Func<double> angle)
	{
		for (int i = 0; i < 1000 && Math.Abs(Scene.Angle() - angle()) > 1; i++) {
			Do("wait 0.03");
		}
		Do("click btnTap");
	}

	/// <summary>Waits until the hook swings again.</summary>
	public static void Back()
	{
		for (int i = 0; i < 1000 && Move.getStatus() != StationKeys.STATUS_ROTATING; i++) {
			Do("wait 0.03");
		}
	}

	public static void Catch(string name)
	{
		GameObject target = Find(name);
		Aim(() => AngleTo(target));
		Back();
	}

	public static double AngleTo(GameObject target) => Scene.AngleTo(target.transform.position);
}
