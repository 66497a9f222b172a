/*
 * Toast-style message: showMessage sets the text, makes the CanvasGroup fully visible and starts a
 * countdown of TimeLives seconds, and Update hides it again when the countdown reaches zero. The
 * static showMsg reaches the instance on the object tagged as message.
 */
using UnityEngine;
using UnityEngine.UI;

public class Message : MonoBehaviour {
	private static Message s_cache = null;

	public float TimeLives = 5;

	private float timecount=0;

	private CanvasGroup cvg;

	private Text txtMsg;

	// Use this for initialization
	void Start () {
		cvg = GetComponent<CanvasGroup>();
		if(cvg!=null){
			cvg.alpha = 0;
		}
		txtMsg = transform.Find("txtMsg").GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		if(timecount>0){
			timecount-=Time.deltaTime;
			if(timecount<=0 && cvg!=null){
				cvg.alpha = 0;
			}
		}
	}

	public static void showMsg(string msg){
		Message m = getMessage();
		if(m!=null){
			m.showMessage(msg);
		}
	}

	/// <summary>
	/// Fetches the CanvasGroup itself because this can run before Start. txtMsg is only set in
	/// Start, so a call before Start shows no new text.
	/// </summary>
	public void showMessage(string msg){
		if(txtMsg!=null){
			txtMsg.text = msg;
		}
		if(cvg==null){
			cvg = GetComponent<CanvasGroup>();
		}
		if(cvg!=null){
			cvg.alpha = 1;
		}
		timecount = TimeLives;
	}

	public static Message getMessage(){
		if(s_cache!=null){
			return s_cache;
		}
		GameObject obj = GameObject.FindGameObjectWithTag(Tags.MESSAGE);
		if(obj!=null){
			s_cache = obj.GetComponent<Message>();
		}
		return s_cache;
	}
}
