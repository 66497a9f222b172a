/*
 * Writes the board's high score, score and high level into the three texts when the panel starts;
 * call updateInfo again to refresh it, and it does nothing while no board is found.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoPanel : MonoBehaviour {
	
	public Text txtHighscore;
	public Text txtHighLevel;
	public Text txtScore;
	
	// Use this for initialization
	void Start () {
		updateInfo();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void updateInfo(){
		
		Board board = Board.getBoard();
		
		if(board != null){
			if(txtHighscore != null){
				txtHighscore.text = "High score: " + board.getHighscore();
			}
			if(txtScore != null){
				txtScore.text = "Score: " + board.getScore();
			}
			if(txtHighLevel != null){
				txtHighLevel.text = "High level: " + board.getHighLevel();
			}
		}
		
	}
	
}
