/*
 * Layer names and a helper turning one name into a one-bit mask, for example layer 8 gives 256.
 */
using UnityEngine;

public class Layers {
	
	public static string CELL = "Cell";
	public static string BALL = "Ball";
	
	public static LayerMask getLayerMask(string name){
		return 1 << LayerMask.NameToLayer(name);
	}
	
}
