using UnityEngine;

/// <summary>
/// Draws the rope as a two-point line between start and end every frame.
/// </summary>
public class RopeController : MonoBehaviour {

	public Transform start;

	public Transform end;

	private LineRenderer rope;

	// Use this for initialization
	void Start () {
		rope = GetComponent<LineRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		if(rope!=null && start!=null && end!=null){
			Vector3 pos = start.position;
			// Both ends get the same small z offset.
			pos.z+=0.001f;
			rope.SetPosition(0, pos);
			pos = end.position;
			pos.z+=0.001f;
			rope.SetPosition(1, pos);
		}
	}
}
