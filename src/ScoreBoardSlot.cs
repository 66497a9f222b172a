/*
 * One row of the score board, which writes a score into its Text; when that Text is not assigned,
 * it is found on the child named "Score".
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreBoardSlot : MonoBehaviour
{
	public Text txtScore;

	// Use this for initialization
	void Start ()
	{
		initTxtScore();
	}

	/// <summary>
	/// The lookup is lazy because ScoreBoard can call setScore before this slot's Start has run.
	/// </summary>
	public void initTxtScore(){
		if(txtScore==null){
			txtScore = transform.Find("Score").GetComponent<Text>();
		}
	}

	public void setScore (int score)
	{
		initTxtScore();
		if (txtScore != null) {
			txtScore.text = score + string.Empty;
		}
	}

	public void setScore (string score)
	{
		initTxtScore();
		if (txtScore != null) {
			txtScore.text = score;
		}
	}
}
