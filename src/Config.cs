/*
 * Holds global grid and sound settings as mutable statics. GameUtils.configDefault may swap rows
 * and columns and overwrite the cell sizes.
 */
using UnityEngine;

public class Config{

	public static int MAX_LEVEL = 11;
	public static int MAX_ROWS = 12;
	public static int MAX_COLS = 16;
	public static int CELL_WIDTH = 28;
	public static int CELL_HEIGHT = 32;
	public static bool SOUND_ON = true;
	public static Vector3 CELL_SIZE = new Vector3 (23.75f, 28.175F, 1);
}
