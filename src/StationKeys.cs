/*
 * Status names shared by StationController and StationMovement, which compare them with Equals.
 */
using UnityEngine;

public class StationKeys  {
	
	public static string STATUS_ROTATING = "Rotating";
	
	public static string STATUS_FIRING = "Firing";
	
	public static string STATUS_GOBACK = "GoBack";

}
