/*
 * Holds new-game and quit flags; its Start and Update methods are empty.
 */
using UnityEngine;

public class GameMenu : MonoBehaviour {

	public bool isNewGame = false;
	public bool isQuit = false;
	
	void Start () {
		
	}

	void Update () {
		
	}
	
}
