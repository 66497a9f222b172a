/*
 * String keys for the stored high score, high level, current level and last score.
 */
using UnityEngine;

public class Keys {
	
	public static string HIGHSCORE = "highscore";
	public static string HIGHLEVEL = "highlevel";
	public static string CURRENT_LEVEL = "CurrentLevel";
	public static string LAST_SCORE = "LAST_SCORE";
	
}
