using UnityEngine;

/// <summary>
/// Tag names used to find single scene objects with GameObject.FindGameObjectWithTag and to
/// classify objects by their tag. Each value must match a tag defined in the Unity project's tag
/// list.
/// </summary>
public class Tags {
	public static string GAME_CONTROLLER = "Game_Controller";
	public static string BOARD = "Board";
	public static string MESSAGE = "Message";
	public static string SCOREBOARD = "ScoreBoard";
	public static string GAMEMANAGER = "GameManager";
	public static string MENUMANAGER = "MenuManager";
	public static string WALL="Wall";
	public static string STATION="Station";
	public static string STATION_START = "StationStart";
	public static string GOLD="Gold";
	public static string GOLDCHILD="GoldChild";
	public static string LEVEL_CONTROLLER = "LevelController";
	public static string HAND_CONTROLLER="HandController";
	public static string BOX="Box";
	public static string BOXCHILD="BoxChild";
	public static string BOMB="Bomb";
	public static string BOMBCHILD="BombChild";
	public static string WORM="Worm";
	public static string WORMCHILD="WormChild";
	public static string LPANEL="LPanel";
	public static string SHOP="Shop";
	public static string POWERUP="PowerUp";
}
