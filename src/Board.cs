/*
 * Keeps the running money score for one game and shows money, goal and level in optional UI texts.
 * The best score lives in PlayerPrefs and is saved as soon as the running score passes it. Other
 * scripts reach the board through getBoard, which finds it by tag once and caches it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Board : MonoBehaviour {

	private static Board s_cache;

	public Text txtMoney;
	public Text txtGoal;
	public Text txtLevel;
	public Button btnNextLevel;

	private int score;
	private int highscore;

	// Use this for initialization
	void Start () {
		showNextLevelBtn(false);
	}

	public void addScore(int score) {
		this.score += score;
		// Example: highscore 500, score 400, addScore(200) gives 600, which is saved at once.
		if(highscore < this.score) {
			this.highscore = this.score;
			PlayerPrefs.SetInt(Keys.HIGHSCORE, highscore);
		}
		updateBoard();
	}

	public void updateLevel(int level) {
		if(txtLevel != null) {
			txtLevel.text = "Level: "+level;
		}
	}

	public void updateBoard() {
		if(txtMoney != null) {
			txtMoney.text = "Money: "+score+" $";
		}
		if(txtGoal != null) {
			// The goal shows 0 when no game controller is found.
			int goalScore = 0;
			GameController gameController = GameController.GetGameController();
			if(gameController != null) {
				goalScore = gameController.GoalScore;
			}
			txtGoal.text = "Goal: "+goalScore+" $";
		}
	}

	public void reset() {
		this.score = 0;
		// PlayerPrefs.GetInt gives 0 when the key has never been saved.
		this.highscore = PlayerPrefs.GetInt(Keys.HIGHSCORE);
		showNextLevelBtn(false);
		updateBoard();
		LPanel lPanel = LPanel.getLPanel();
		if(lPanel != null) {
			lPanel.updatePanel();
		}
	}

	public int getHighscore() {
		return PlayerPrefs.GetInt(Keys.HIGHSCORE);
	}

	public int getHighLevel() {
		return PlayerPrefs.GetInt(Keys.HIGHLEVEL);
	}

	public void showNextLevelBtn(bool show) {
		if(btnNextLevel != null) {
			btnNextLevel.gameObject.SetActive(show);
		}
	}

	public int getScore() {
		return score;
	}

	public static Board getBoard() {
		// Unity treats a destroyed component as null, so the lookup runs again after the board is
		// destroyed.
		if(s_cache == null) {
			GameObject go = GameObject.FindGameObjectWithTag(Tags.BOARD);
			if(go != null) {
				s_cache = go.GetComponent<Board>();
			}
		}
		return s_cache;
	}
}
