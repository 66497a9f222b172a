/*
 * Menu panel that shows a banner ad for as long as it exists. It sets its resume button, caption
 * and message through child objects found by name, and skips any missing child or Text component.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuPanel : MonoBehaviour
{
	void Start(){
		AdController.showBanner();
	}

	public void showResume(bool b){
		Transform t = transform.Find("btnResume");
		if(t!=null){
			GameObject go = t.gameObject;
			if(go!=null){
				go.SetActive(b);
			}
		}
	}

	public void setCaption(string caption){
		Transform t = transform.Find("Caption");
		if(t!=null){
			Text txt = t.GetComponent<Text>();
			if(txt!=null){
				txt.text= caption;
			}
		}
	}

	public void setMessage(string message){
		Transform t = transform.Find("Message");
		if(t!=null){
			Text txt = t.GetComponent<Text>();
			if(txt!=null){
				txt.text= message;
			}
		}
	}

	void OnDestroy () {
		AdController.hideBanner();
	}
}
