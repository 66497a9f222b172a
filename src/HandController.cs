/*
 * Drives the grabbing hand through trigger contacts. Touching a gold, box or worm child collider
 * while the hand is open attaches that collider's parent to the hand, records it on the station
 * controller, sends the hand back and closes it. Reaching the start station scores the caught
 * object through processGold, processBox or processWorm, removes it and fires again with the hand
 * open. A wall or a bomb sends the hand back closed, and leaving the station collider rotates the
 * station and reopens the hand. The closed flag blocks new grabs until the hand reopens.
 */
using UnityEngine;

public class HandController : MonoBehaviour {
	
	/// <summary>
	/// Filled on the first getHandController call that finds the tagged object, then returned
	/// without searching again.
	/// </summary>
	static HandController s_cache;
	
	public AudioClip audio_get_score;
	public AudioClip audio_gold_catched;
	
	public Sprite hand_close;
	public Sprite hand_open;
	
	private SpriteRenderer hand;
	private bool handClosed = false;

	// Use this for initialization
	void Start () {
		// If no child named "Hand" exists, hand stays null and setHandClose only changes the flag.
		Transform tfHandImage = transform.Find("Hand");
		if (tfHandImage != null) {
			hand = tfHandImage.GetComponent<SpriteRenderer>();
		}
		
	}
	
	/// <summary>
	/// The flag is always set; the sprite is swapped only when the renderer and both sprites exist,
	/// so grabbing stays gated even without visuals.
	/// </summary>
	public void setHandClose(bool b){
		handClosed = b;
		if(hand != null && hand_close != null && hand_open != null){
			hand.sprite = b ? hand_close : hand_open;
		}
	}
	
	public bool isHandClosed(){
		return handClosed;
	}
	
	void OnTriggerEnter (Collider other){
		
		if(other.tag == Tags.WALL){
			
			StationController stationController = StationController.getStationController();
			
			if(stationController != null){
				stationController.goback();
				// Closing on a wall hit keeps the hand from grabbing anything on its way back.
				setHandClose(true);
			}
			
		}
		else if(other.tag == Tags.STATION_START){
			
			StationController stationController = StationController.getStationController();
			GameController gameController = GameController.GetGameController();
			
			if(stationController != null){
				
				// With nothing caught, scoring is skipped and the station simply fires again.
				if(stationController.getCatchingObject() != null){
					
					// The caught object's tag picks the scoring method; an object with any other
					// tag is removed without scoring.
					if(stationController.getCatchingObject().tag == Tags.GOLD){
						processGold();
					}
					else if(stationController.getCatchingObject().tag == Tags.BOX){
						processBox();
					}
					else if(stationController.getCatchingObject().tag == Tags.WORM){
						processWorm();
					}
					
					Board board = Board.getBoard();
					if(board != null){
						// This runs after the process call, so any score added there is already on
						// the board.
						board.showNextLevelBtn(gameController.canNextLevel());
					}
					
					stationController.removeCatchingObject();
					stationController.getMovement().fireSoundDrag(false);
					
					if(gameController != null){
						gameController.checkGameStatus();
					}
				}
				
				// Fire happens whether or not something was caught, and the hand reopens so the
				// next throw can grab.
				stationController.fire();
				
				setHandClose(false);
				
			}
			
		}
		else if(isHandClosed() == false){
			
			// Grabbable colliders sit on child objects, so it is the parent that gets moved and
			// recorded.
			if(other.tag == Tags.GOLDCHILD || other.tag == Tags.BOXCHILD){
				
				StationController stationController = StationController.getStationController();
				
				// Requires an empty catch slot, so a second touch on the way back cannot replace
				// the first object.
				if(stationController != null && stationController.getCatchingObject() == null){
					
					if(audio_gold_catched != null){
						SoundManager.Play(audio_gold_catched);
					}
					
					// Making the hand the parent makes the caught object follow the hand as it
					// returns.
					other.transform.parent.transform.parent = transform;
					
					stationController.setCatchingObject(other.transform.parent.gameObject);
					
					stationController.goback();
					
					setHandClose(true);

				}
				
			}
			else if(other.tag == Tags.WORMCHILD){
				
				StationController stationController = StationController.getStationController();
				
				if(stationController != null && stationController.getCatchingObject() == null){
					
					if(audio_gold_catched != null){
						SoundManager.Play(audio_gold_catched);
					}
					
					GameObject worm = other.transform.parent.gameObject;
					worm.transform.parent = transform;
					
					// Stopping the worm keeps it from moving on its own while attached.
					WormMovement wormMovement = worm.GetComponent<WormMovement>();
					if(wormMovement != null){
						wormMovement.moving = false;
					}
					
					stationController.setCatchingObject(worm);
					
					stationController.goback();
					
					setHandClose(true);
					
				}
				
			}
			else if(other.tag == Tags.BOMBCHILD){
				
				// A bomb is never held: its Item score is shown and added at once, its
				// activeDestroy flag is set, and the hand returns closed.
				Item item = other.transform.parent.gameObject.GetComponent<Item>();
				
				if(item != null){
					
					Vector3 v = item.transform.position;
					
					// Same 5-unit z shift as in the process methods before the float is shown.
					v.z -= 5.0f;
					
					CashFloat.DisplayCashFloat(v, "" + item.score);
					
					Board board = Board.getBoard();
					
					if(board != null){
						
						board.addScore(item.score);
						
						GameController gameController = GameController.GetGameController();
						
						if(gameController != null){
							board.showNextLevelBtn(gameController.canNextLevel());
						}
						
					}
					
				}
				
				BombComtroller bombComtroller = other.transform.parent.gameObject.GetComponent<BombComtroller>();
				if(bombComtroller != null){
					bombComtroller.activeDestroy = true;
				}
				
				StationController stationController = StationController.getStationController();
				
				if(stationController != null){
					stationController.goback();
				}
				
				setHandClose(true);
				
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Expects the station controller and a caught object to exist, as the start-station branch
	/// checks. The score sound plays only when both an Item and the board are found.
	/// </summary>
	public void processGold(){
		
		StationController stationController = StationController.getStationController();
				
		Item item = stationController.getCatchingObject().GetComponent<Item>();
		
		if(item != null){
			
			Board board = Board.getBoard();
			
			if(board != null){
				
				board.addScore(item.score);
				
				Vector3 v = stationController.getCatchingObject().transform.position;
				
				v.z -= 5.0f;
				
				CashFloat.DisplayCashFloat(v, "+"+item.score);
				
				if(audio_get_score != null){
					SoundManager.Play(audio_get_score);
				}
				
			}
			
		}
		
	}
	
	/// <summary>
	/// Same steps as processGold: adds the Item score, shows "+score" at the object and plays the
	/// score sound.
	/// </summary>
	public void processWorm(){
		
		StationController stationController = StationController.getStationController();
				
		Item item = stationController.getCatchingObject().GetComponent<Item>();
		
		if(item != null){
			
			Board board = Board.getBoard();
			
			if(board != null){
				
				board.addScore(item.score);
				
				Vector3 v = stationController.getCatchingObject().transform.position;
				
				v.z -= 5.0f;
				
				CashFloat.DisplayCashFloat(v, "+"+item.score);
				
				if(audio_get_score != null){
					SoundManager.Play(audio_get_score);
				}
				
			}
			
		}
		
	}
	
	/// <summary>
	/// The box type string picks the effect, for example BOXTYPE_ADD_TIME with getTimeAdded of 10
	/// shows "+10 (sec)" and adds 10 to the game time. The score sound plays for any BoxController,
	/// even one whose type matches no branch.
	/// </summary>
	public void processBox(){
		
		StationController stationController = StationController.getStationController();
				
		BoxController box = stationController.getCatchingObject().GetComponent<BoxController>();
		
		if(box != null){
			
			Vector3 v = stationController.getCatchingObject().transform.position;
				
			v.z -= 5.0f;
			
			string boxType = box.getBoxType();
			
			
			if(boxType == BoxController.BOXTYPE_EMPTY){
				
				CashFloat.DisplayCashFloat(v, "Hello !");
				
			}
			else if(boxType == BoxController.BOXTYPE_ADD_TIME){
				
				int timeToAdd = box.getTimeAdded();
				
				CashFloat.DisplayCashFloat(v, "+" + timeToAdd + " (sec)");
				
				GameController gameController = GameController.GetGameController();
				
				if(gameController != null){
					gameController.addTime(timeToAdd);
				}
				
			}
			else if(boxType == BoxController.BOXTYPE_ADD_SCORE){
				
				int scoreToAdd = box.getScoreAdded();
				
				CashFloat.DisplayCashFloat(v, "+" + scoreToAdd);
					
				Board board = Board.getBoard();
					
				if(board != null){
					board.addScore(scoreToAdd);
				}
				
			}
			else if(boxType == BoxController.BOXTYPE_BOMBTIMER){
				
				GameController gc = GameController.GetGameController();
				
				if(gc != null){
					// Counters are raised before the left panel refreshes, so its bomb timer and
					// power-up buttons read the new values.
					gc.CurrentBombTimer ++;
				}
				
				LPanel leftPanel = LPanel.getLPanel();
				
				if(leftPanel != null){
					leftPanel.updatePanel();
				}
				
				CashFloat.DisplayCashFloat(v, "+1 Bomb");
				
			}
			else if(boxType == BoxController.BOXTYPE_POWERUP){
				
				GameController gc = GameController.GetGameController();
				
				if(gc != null){
					gc.CurrentPowerUp ++;
				}
				
				LPanel leftPanel = LPanel.getLPanel();
				
				if(leftPanel != null){ 
					leftPanel.updatePanel();
				}
				
				CashFloat.DisplayCashFloat(v, "+1 Power");
				
			}
			
			if(audio_get_score != null){
				SoundManager.Play(audio_get_score);
			}
			
			
		}
		
	}
	
	/// <summary>
	/// Leaving the station collider rotates the station and opens the hand ready for a grab.
	/// </summary>
	void OnTriggerExit (Collider other){
		
		if(other.tag == Tags.STATION){
			
			StationController stationController = StationController.getStationController();
			
			if(stationController != null){
				stationController.rotate();
				setHandClose(false);
			}
			
		}
		
	}
	
	/// <summary>
	/// Returns null while no object carries the HAND_CONTROLLER tag, and searches again on each
	/// later call until one is found.
	/// </summary>
	public static HandController getHandController(){
		
		if(s_cache == null){
			
			GameObject go = GameObject.FindGameObjectWithTag(Tags.HAND_CONTROLLER);
		
			if(go != null){
				
				s_cache = go.GetComponent<HandController>();
				
			}
			
		}
		
		return s_cache;
		
	}
	
}
