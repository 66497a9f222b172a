/*
 * Shop totals: Start takes the board's current score as Total, purchases add to Paid, and
 * getRemain and the remaining text both report Total minus Paid. getShop caches the component
 * found by tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour {
	private static Shop s_cache = null;

	public Text txtTotal;

	public Text txtPaid;

	public Text txtRemain;

	[HideInInspector]
	public int Total=0;

	[HideInInspector]
	public int Paid=0;

	// Use this for initialization
	void Start () {
		Board gb = Board.getBoard();
		if(gb!=null){
			Total = gb.getScore();
			if(txtTotal!=null){
				txtTotal.text = Total+string.Empty;
			}
		}
	}

	public void updateInfo(){
		if(txtPaid!=null){
			txtPaid.text = Paid+string.Empty;
		}
		if(txtRemain!=null){
			txtRemain.text = (Total-Paid)+string.Empty;
		}
	}

	public int getRemain(){
		return Total-Paid;
	}

	public static Shop getShop(){
		if(s_cache==null){
			GameObject obj = GameObject.FindGameObjectWithTag(Tags.SHOP);
			if(obj!=null){
				s_cache = obj.GetComponent<Shop>();
			}
		}
		return s_cache;
	}

}
