/*
 * Opens menu panels as children of the manager object. Start, game over and completion each show
 * the menu prefab with its resume option hidden, a new level shows the next-level panel, and
 * onNewGame clears all menus through MenuManager.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	/// <summary>
	/// getGameManager sets this; until then the event handlers do nothing.
	/// </summary>
	public static GameManager s_cache;
	public GameObject prefabMenus;
	public GameObject prefabNextPanel;
	public GameObject prefabExitDialog;
	
	public void onStartGame(){
		if(s_cache != null){
			GameObject go = Instantiate(prefabMenus, Vector3.zero, Quaternion.identity) as GameObject;
			if(go != null){
				MenuManager.showMenu(go);
				MenuPanel mp = go.GetComponent<MenuPanel>();
				mp.showResume(false);
				// Passing false keeps the panel's local layout instead of its world position under
				// the new parent.
				go.transform.SetParent(this.transform, false);
			}
		}
	}

	public void showExitDialog(){
		GameObject go = Instantiate(prefabExitDialog, Vector3.zero, Quaternion.identity) as GameObject;
		if(go != null){
			MenuManager.showMenu(go);
			go.transform.SetParent(this.transform, false);
		}
	}

	public void onNewGame(){
		MenuManager.removeAll ();

	}
	
	public void onGameOver(){
		if(s_cache != null){
			GameObject go = Instantiate(prefabMenus, Vector3.zero, Quaternion.identity) as GameObject;
			if(go != null){
				MenuManager.showMenu(go);
				MenuPanel mp = go.GetComponent<MenuPanel>();
				mp.showResume(false);
				go.transform.SetParent(this.transform, false);
			}
		}
	}
	
	public void onGameComplete(){
		if(s_cache != null){
			GameObject go = Instantiate(prefabMenus, Vector3.zero, Quaternion.identity) as GameObject;
			if(go != null){
				MenuManager.showMenu(go);
				MenuPanel mp = go.GetComponent<MenuPanel>();
				mp.showResume(false);
				go.transform.SetParent(this.transform, false);
			}
		}
	}

	public void onNextLevel(){
		if(s_cache != null){
			GameObject go = Instantiate(prefabNextPanel, Vector3.zero, Quaternion.identity) as GameObject;
			if(go != null){
				MenuManager.showMenu(go);
				go.transform.SetParent(this.transform, false);
			}
		}
	}

	public static GameManager getGameManager(){
		if(s_cache == null){
			// Looked up by tag on the first call and reused after that.
			s_cache = GameObject.FindGameObjectWithTag(Tags.GAMEMANAGER).GetComponent<GameManager>();
		}
		return s_cache;
	}
}
