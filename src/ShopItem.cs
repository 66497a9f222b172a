/*
 * Shop button for one item type: a click buys one unit when the shop's remaining budget covers
 * UnitPrice.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour {
	private Shop shop;

	public int UnitPrice=0;

	[HideInInspector]
	public int Qty=0;

	public ItemType type;

	public Text txtQty;

	public Text txtUnitPrice;

	public AudioClip audio_buy;

	public enum ItemType{BombTimer, PowerUp}

	// Use this for initialization
	void Start () {
		shop = Shop.getShop();
		updateInfo();
		Button btn = GetComponent<Button>();
		btn.onClick.AddListener(delegate() {
			action();
		});
	}

	/// <summary>
	/// A purchase lowers the board score and raises shop.Paid by the same price. It then adds one
	/// to Qty and to the game controller's bomb timer or power-up count, refreshes the panels and
	/// plays the sound. With Total 500 and a price of 200, two buys succeed (remain 300, then 100)
	/// and a third is refused. Nothing changes if no board is found.
	/// </summary>
	private void action(){
		//Check remain
		if(shop!=null &&  shop.getRemain()>=UnitPrice){
			//Deduct Point
			Board gb = Board.getBoard();
			if(gb!=null){
				gb.addScore(-UnitPrice);
				gb.updateBoard();
				Qty++;
				updateInfo();
				shop.Paid+=UnitPrice;
				shop.updateInfo();

				GameController gc = GameController.GetGameController();
				if(gc!=null){
					if(type == ItemType.BombTimer){
 						gc.CurrentBombTimer++;
					}else if (type == ItemType.PowerUp){
						gc.CurrentPowerUp++;
					}
				}

				LPanel obj = LPanel.getLPanel();
				if(obj!=null){
					obj.updatePanel();
				}

				if(audio_buy!=null){
					SoundManager.Play(audio_buy);
				}
			}
		}
	}

	public void updateInfo(){
		if(txtQty!=null){
			txtQty.text = Qty+string.Empty;
		}
		if(txtUnitPrice!=null){
			txtUnitPrice.text = UnitPrice+string.Empty;
		}
	}
}
