/*
 * Runs the level flow: it times each level, spawns the level prefabs in order, builds up the score
 * goal and decides between the next level, game over and completion. Start resets to level 0 and
 * leaves play paused. Update advances the clock only while play is running, and once the base time
 * is used it calls checkGameStatus. Results go to GameManager to show menus and to ScoreBoard for
 * the final score.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour
{
	/// <summary>
	/// These starting counts are copied into CurrentBombTimer and CurrentPowerUp on every reset.
	/// </summary>
	public int InitNumberBombTimer;
	public int InitNumberPowerUp;

	[HideInInspector]
	public int CurrentBombTimer;
	[HideInInspector]
	public int CurrentPowerUp;

	[HideInInspector]
	public int GoalScore;

	[HideInInspector]
	public int Current_Level;

	public float totalTime = 180;
	/// <summary>
	/// This is the percentage of a level's total goal that is added to GoalScore. At 75, a level
	/// whose getTotalGoal is 1000 adds 750.
	/// </summary>
	public float GoldPercentForEachLevel = 75;

	public GameObject[] levels;

	private static GameController s_cache;

	private bool IsEnded = false;
	private bool IsPaused = false;
	/// <summary>
	/// Seconds played in the current level. nextLevel sets this and totalAddedTime back to 0.
	/// </summary>
	private float totalTimeCount = 0; // in seconds
	private float totalAddedTime = 0; // in seconds

	// Use this for initialization
	void Start ()
	{
		reset ();
		// reset unpauses the game, so this call must come after it to keep play halted.
		setPause (true);
		GameManager gm = GameManager.getGameManager ();
		if (gm != null) {
			gm.onStartGame ();
		}
	}
	
	public void reset ()
	{
		Current_Level = 0;
		GoalScore = 0;
		CurrentBombTimer = InitNumberBombTimer;
		CurrentPowerUp = InitNumberPowerUp;
		nextLevel (Current_Level);
		setPause (false);
		setEnded (false);
	}

	// Update is called once per frame
	public void Update ()
	{
		if (!isPaused () && !isEnded ()) {
			this.totalTimeCount += UnityEngine.Time.deltaTime;
			// This compares against the base time only. Between totalTime and totalTime plus the
			// added time, checkGameStatus runs every frame but ends the level only when no items
			// remain.
			if(this.totalTimeCount > totalTime){ 
				checkGameStatus();
			}
		}
	}


	public float getTotalTime(){
		return this.totalTime + this.totalAddedTime;
	}

	/// <summary>
	/// Check game status. If remaining items is invalid tag, please add it to getItemTagList()
	/// </summary>
	public void checkGameStatus ()
	{
		Board board = Board.getBoard ();
		if (board != null) {
			List<GameObject> remaining = new List<GameObject> ();
			List<string> items = getItemTagList ();
			for (int i = 0; i < items.Count; i++) {    
				GameObject[] objects = GameObject.FindGameObjectsWithTag (items [i]);
				if (objects != null && objects.Length > 0) {
					for (int j = 0; j < objects.Length; j++) {
						if (objects [j] != null) {
							Item item = objects [j].GetComponent<Item> ();		
							// Items already marked for destruction do not count as remaining.
							if(item != null && !item.activeDestroy){
								remaining.Add (objects [j]);
							}
						}
					}
				}
			}
			if (remaining.Count == 0 || totalTimeCount > getTotalTime()) {
				if (board.getScore () < GoalScore) {
					gameOver ();
				} else {
					// The goal is met, so move on while a later level exists and otherwise finish
					// the game.
					if ( Current_Level < levels.Length - 1) {				
						nextLevel ();
					} else {
						gameCompleted ();
					}
				}
			}
		}

	}


	public List<string> getItemTagList ()
	{
		List<string> list = new List<string> (){ 
			Tags.BOX,
			Tags.GOLD, 
			Tags.WORM,			
		};
		return list;
	}

	public void endgame(){
		Board board = Board.getBoard ();
		ScoreBoard sb = ScoreBoard.getScoreBoard ();
		if (sb != null && board != null) {
			sb.validSequence(board.getScore());
		}
	}

	public void gameOver ()
	{
		// Once the game has ended, repeated calls return here, so the menu and score handling
		// happen only once.
		if (isEnded ()) {
			return;
		}
		this.setEnded (true);
		GameManager gm = GameManager.getGameManager ();
		if (gm != null) {
			gm.onGameOver ();
		}
		endgame ();
	}


	public void gameCompleted ()
	{
		if (isEnded ()) {
			return;
		}
		this.setEnded (true);
		GameManager gm = GameManager.getGameManager ();
		if (gm != null) {
			gm.onGameComplete ();
		}
		endgame ();
	}

	public void setPause (bool pause)
	{
		IsPaused = pause;
	}

	public void setEnded (bool ended)
	{
		IsEnded = ended;
	}


	public float getTimeRemain(){
		return this.getTotalTime () - this.totalTimeCount;
	}
	
	public bool isPaused ()
	{
		return IsPaused;
	}
	
	public bool isEnded ()
	{
		return IsEnded;
	}
	
	public bool canNextLevel ()
	{
		Board board = Board.getBoard ();
		if (board != null && board.getScore () >= GoalScore) {
			return true;
		}
		return false;
	}
	
	public void nextLevel ()
	{
		this.nextLevel (Current_Level + 1);
	}
	
	public void nextLevel (int index)
	{
		// An index past the last level completes the game instead of spawning a level.
		if (index > levels.Length - 1) {
			gameCompleted ();
			return;
		} 
		this.totalTimeCount = 0;
		this.totalAddedTime = 0;

		GameObject go_old = GameObject.FindGameObjectWithTag (Tags.LEVEL_CONTROLLER);
		if (go_old != null) {
			Destroy (go_old);
		}
		GameObject[] pus = GameObject.FindGameObjectsWithTag (Tags.POWERUP);
		if (pus != null) {
			for (int i = 0; i < pus.Length; i++) {
				if (pus [i] != null) {
					// Power-ups from the previous level are flagged for destruction rather than
					// destroyed here.
					pus [i].GetComponent<PowerUpController> ().activeDestroy = true;
				}
			}
		}
		GameObject go = Instantiate (levels [index], Vector3.zero, Quaternion.identity) as GameObject;
		if (go != null) {
			LevelController lc = go.GetComponent<LevelController> ();
			if (lc != null) {
				// GoalScore accumulates across levels, and the cast truncates. Level totals of
				// 1000 and then 800 at 75% give a goal of 750 and then 1350.
				this.GoalScore += (int)(lc.getTotalGoal () * GoldPercentForEachLevel / 100);
			}
			Current_Level = index;
		}
		StationController sc = StationController.getStationController ();
		if (sc != null) {
			sc.reset ();
		}
		Board board = Board.getBoard ();
		if (board != null) {
			board.updateBoard ();
			board.showNextLevelBtn (canNextLevel ());
			board.updateLevel (index + 1);
		}
		int highlevel = PlayerPrefs.GetInt(Keys.HIGHLEVEL);
		// Stores the best level reached as a 1-based number.
		if(highlevel < (this.Current_Level + 1)){
			PlayerPrefs.SetInt(Keys.HIGHLEVEL, this.Current_Level + 1);
		}
		// Entering the first level neither pauses nor shows the next-level panel; every later
		// level does both.
		if (index >= 1) {
			GameManager gm = GameManager.getGameManager ();
			if (gm != null) {
				setPause (true);
				gm.onNextLevel ();
			}
		}
	}

	/// <summary>
	/// Add number of time (in seconds)
	/// </summary>
	public void addTime(int seconds){
		this.totalAddedTime += seconds;
	}

	/// <summary>
	/// Caches the component found on the object tagged GAME_CONTROLLER. If none is found it returns
	/// null and searches again on the next call.
	/// </summary>
	public static GameController GetGameController ()
	{  
		if (s_cache != null) {
			return s_cache;
		}
		GameObject go = GameObject.FindGameObjectWithTag (Tags.GAME_CONTROLLER);
		if (go != null) {
			s_cache = go.GetComponent<GameController> ();
		}
		return s_cache;
	}
	
}
