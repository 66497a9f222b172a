using System.Collections.Generic;
using UnityEngine;

public class BoxController : MonoBehaviour {

	public static string BOXTYPE_ADD_TIME = "AddTime";
	public static string BOXTYPE_ADD_SCORE = "AddScore";
	public static string BOXTYPE_EMPTY = "Empty";
	public static string BOXTYPE_BOMBTIMER = "BombTimer";
	public static string BOXTYPE_POWERUP = "PowerUp";

	/*
	 * Get a time number, in case, BOXTYPE_ADD_TIME
	 */
	public int getTimeAdded() {
		// Integer Range excludes the upper bound, so this yields 10 to 44.
		return Random.Range(10, 45);
	}

	/*
	 * Get a score number, in case, BOXTYPE_ADD_SCORE
	 */
	public int getScoreAdded() {
		// Yields 0 to 2900 in steps of 100; 0 is possible.
		return Random.Range(0, 30)*100;
	}

	/*
	 * Get box type by random
	 */
	public string getBoxType() {
		// Empty appears three times in seven entries, so it is chosen 3/7 of the time; every other
		// type has 1/7.
		List<string> types = new List<string>();
		types.Add(BOXTYPE_EMPTY);

		types.Add(BOXTYPE_ADD_TIME);

		types.Add(BOXTYPE_ADD_SCORE);

		types.Add(BOXTYPE_EMPTY);

		types.Add(BOXTYPE_BOMBTIMER);

		types.Add(BOXTYPE_EMPTY);

		types.Add(BOXTYPE_POWERUP);

		return types[Random.Range(0, types.Count)];
	}
}
