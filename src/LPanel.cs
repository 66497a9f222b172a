/*
 * Left panel found through a cached tag lookup that returns null and retries while no tagged
 * object exists; updatePanel refreshes the bomb timer and power-up buttons, each of which must
 * carry its button component.
 */
using UnityEngine;

public class LPanel : MonoBehaviour {
	
	public static LPanel s_cache;
	
	public GameObject btnBombTimer;
	public GameObject btnPowerUp;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void updatePanel(){
		
		if(btnBombTimer != null){
			btnBombTimer.GetComponent<BtnBombTimer>().updateBombTimer();
		}
		if(btnPowerUp != null){
			btnPowerUp.GetComponent<BtnPowerUp>().updatePowerUp();
		}
		
	}
	
	public static LPanel getLPanel(){
		
		if(s_cache == null){
			
			GameObject go = GameObject.FindGameObjectWithTag(Tags.LPANEL);
		
			if(go != null){
				
				s_cache = go.GetComponent<LPanel>();
				
			}
			
		}
		
		return s_cache;
		
	}
	
}
