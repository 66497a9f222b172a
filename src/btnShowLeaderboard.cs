/*
 * Shows the Google Play Games leaderboard when the button is clicked. It signs the user in first
 * if needed and reports the stored high score before opening the board.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;

using GooglePlayGames.BasicApi;

public class btnShowLeaderboard : MonoBehaviour{

	private const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";

	/// <summary>
	/// Blocks repeated clicks until sign-in fails or showLeaderboard finishes.
	/// </summary>
	private bool processing = false;
	void Start () {
		// Activate makes Play Games the platform behind Social before any sign-in happens.
		PlayGamesPlatform.Activate();

		GetComponent<Button>().onClick.AddListener (() => {
			action ();
		});
	}
	
	public void action(){
		if(processing){
			return;
		}
		processing = true;
		Message.showMsg ("Processing...");
		if(!Social.localUser.authenticated){
			Social.localUser.Authenticate(AuthCallback);
		}else{
			showLeaderboard();
		}
	}

	private void AuthCallback(bool success)
	{
		Message.showMsg ("Authenticated ... => " + (success?"success":"failed"));
		
		if (success)
		{
			showLeaderboard();
		}
		else
		{
			Message.showMsg ("Authenticate failed!");
			this.processing = false;
		}
	}
	
	public void showLeaderboard(){
		if(Social.localUser.authenticated){
			int score = PlayerPrefs.GetInt(Keys.HIGHSCORE);
			Social.ReportScore(score, LEADERBOARD_ID, ReportScoreCallback);
			// Opens the board right after starting the score report, without waiting for
			// ReportScoreCallback.
			PlayGamesPlatform.Instance.ShowLeaderboardUI(LEADERBOARD_ID);
		}
		Message.showMsg (string.Empty);
		this.processing = false;
	}

	private void ReportScoreCallback(bool success){
		Message.showMsg (success ? "Your score posted." : "Fail to post score.");
	}
}
