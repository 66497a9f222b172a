/*
 * Adds up the score of each active Item on this object or its children to get the level's total
 * goal.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {
	
	public int getTotalGoal(){
		
		int sum = 0;
		
		Item[] items = transform.GetComponentsInChildren<Item>();
		
		for(int i = 0; i < items.Length; i++){

			if(items[i] != null){
				sum += items[i].score;
			}
			
		}
		
		return sum;
	}
	
}
