/*
 * High-score table kept in PlayerPrefs under keys built from PREFIX_SCB and a 1-based slot number.
 * updateScoreBoard copies the stored values into the slot views, and validSequence inserts a new
 * score in descending order.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScoreBoard : MonoBehaviour {
	public static ScoreBoard s_cache;

	public static string PREFIX_SCB = "SCB";

	public GameObject[] slots;

	// Use this for initialization
	void Start () {
		updateScoreBoard();
	}

	public void updateScoreBoard(){
		if(slots==null || slots.Length==0){
			return;
		}
		for(int c=0;c<slots.Length;c++){
			// Slot 3 reads key "SCB03" and slot 12 reads "SCB12". A missing key reads as 0 and
			// shows as an empty slot.
			int value = PlayerPrefs.GetInt(PREFIX_SCB+(c+1<9?"0":string.Empty)+(c+1));
			slots[c].GetComponent<ScoreBoardSlot>().setScore(value>0? value+string.Empty:string.Empty);
		}
	}

	public static ScoreBoard getScoreBoard(){
		if(s_cache==null){
			GameObject obj = GameObject.FindGameObjectWithTag(Tags.SCOREBOARD);
			if(obj!=null){
				s_cache = obj.GetComponent<ScoreBoard>();
			}
		}
		return s_cache;
	}

	/// <summary>
	/// Returns the 1-based rank of score, or 0 if it beats no stored value; ties rank below the old
	/// score. Example: stored 50, 30, 10 with score 40 gives 50, 40, 30, 10, saves the first three,
	/// drops 10 and returns 2.
	/// </summary>
	public int validSequence(int score){
		int index=0;
		if(slots!=null && slots.Length>0){
			bool done=false;
			List<int> ls = new List<int>();
			for(int c=0;c<slots.Length;c++){
				int ov = PlayerPrefs.GetInt(PREFIX_SCB+(c+1<9?"0":string.Empty)+(c+1));
				if(!done && ov < score){
					ls.Add(score);
					index = c+1;
					done=true;
				}
				ls.Add(ov);
			}
			//Save Record
			if(done){
				for(int t=0;t<slots.Length;t++){
					PlayerPrefs.SetInt(PREFIX_SCB+(t+1<9?"0":string.Empty)+(t+1), ls[t]);
				}
			}
		}
		return index;
	}
}
