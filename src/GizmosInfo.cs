using UnityEngine;

public class GizmosInfo : MonoBehaviour {

	private StationController sc;
	
	// Use this for initialization
	void Start () {
		sc = StationController.getStationController ();
	}
	
	/// <summary>
	/// Draws nothing until Start has found the station, so nothing shows in the editor outside play
	/// mode.
	/// </summary>
	public void OnDrawGizmos(){
		if (sc != null)
		{
			Gizmos.color = Color.green;
			// The end is the start-to-end offset scaled by 100, added to the start.
			Vector3 start = sc.getMovement().getStartPoint().transform.position;
			Vector3 end = start + (sc.getMovement().getEndPoint().transform.position - start) * 100f;
			Gizmos.DrawLine(start, end);
		}
	}
}
