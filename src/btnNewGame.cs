/*
 * Starts a new game by resetting the game controller, then the board, then telling the game
 * manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnNewGame : MonoBehaviour {

	void Start () {
		this.GetComponent<Button>().onClick.AddListener(() => {
			action();
		});
	}

	/// <summary>
	/// The controller is reset first, so the goal that Board.reset reads from it is already the new
	/// one.
	/// </summary>
	public void action() {
		GameController gameController = GameController.GetGameController();
		if(gameController != null) {
			gameController.reset();
		}
		Board board = Board.getBoard();
		if(board != null) {
			board.reset();
		}
		GameManager gameManager = GameManager.getGameManager();
		if(gameManager != null) {
			gameManager.onNewGame();
		}
	}
}
