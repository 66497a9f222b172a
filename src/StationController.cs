/*
 * Front end for the station's StationMovement: fire, goback and rotate only switch its status, and
 * canFire allows firing only while rotating. The object caught by the hook is held here so that
 * its Item slowdown can be applied and later cleared. reset marks any held item for destruction
 * and returns the movement to its starting pose.
 */
using UnityEngine;

public class StationController : MonoBehaviour {
	private static StationController s_cache;

	private StationMovement move;

	private GameObject catchingObject;

	// Use this for initialization
	void Start () {
		move = GetComponent<StationMovement>();
	}
	
	public void fire(){
		if(move!=null){
			move.setStatus(StationKeys.STATUS_FIRING);
		}
	}

	public void goback(){
		if(move!=null){
			move.setStatus(StationKeys.STATUS_GOBACK);
		}
	}

	public void rotate(){
		if(move!=null){
			move.setStatus(StationKeys.STATUS_ROTATING);
		}
	}

	public StationMovement getMovement(){
		return move;
	}

	public bool canFire(){
		if(move==null || !move.getStatus().Equals(StationKeys.STATUS_ROTATING)){
			return false;
		}
		return true;
	}

	/// <summary>
	/// Only Gold- or Box-tagged objects with an Item change the speed and start the drag sound.
	/// Other objects are stored with no effect.
	/// </summary>
	public void setCatchingObject(GameObject obj){
		this.catchingObject = obj;
		if(obj.tag == Tags.GOLD){
			Item item = obj.GetComponent<Item>();
			if(item!=null){
				if(move!=null){
					move.decreaseBackSpeed = item.decreaseSpeed;
					move.fireSoundDrag(true);
				}
			}
		}else if(obj.tag == Tags.BOX){
			Item item = obj.GetComponent<Item>();
			if(item!=null){
				if(move!=null){
					move.decreaseBackSpeed = item.decreaseSpeed;
					move.fireSoundDrag(true);
				}
			}
		}
	}

	public GameObject getCatchingObject(){
		return this.catchingObject;
	}

	/// <summary>
	/// catchingObject must be non-null here. The field still refers to the object after its item is
	/// marked for destruction.
	/// </summary>
	public void removeCatchingObject(){
		if(move!=null){
			move.decreaseBackSpeed = 0;
		}
		Item item = catchingObject.GetComponent<Item>();
		if(item!=null){
			item.activeDestroy = true;
		}
	}

	public void reset(){
		if(catchingObject!=null){
			Item item = catchingObject.GetComponent<Item>();
			if(item!=null){
				item.activeDestroy = true;
			}
		}
		if(move!=null){
			move.reset();
		}
	}

	public static StationController getStationController(){
		if(s_cache==null){
			GameObject gobj = GameObject.FindGameObjectWithTag(Tags.STATION);
			if(gobj!=null){
				s_cache = gobj.GetComponent<StationController>();
			}
		}
		return s_cache;
	}
}
