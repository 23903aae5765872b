/*
 * Stores ordered waypoints returned by GetRoute and draws cyan gizmo lines between consecutive
 * ones when showPath is set.
 */
using UnityEngine;

public class FlankingRoute : MonoBehaviour {
	
	public Transform[] route = new Transform[0];
	public bool showPath=true;
	
	// Use this for initialization
	void Start () {
		

	}
	
	public Transform[] GetRoute(){
		
		return route;
	}
	
	

	
	
	void OnDrawGizmos() {
		
		if (showPath){			
			for (int i=1; i < route.Length; i++) {	

				if (route[i]){

					Gizmos.color =Color.cyan ;
					Gizmos.DrawLine(route[i].position, route[i-1].position);

				}
				else{
					// Stops at the first empty slot.
					break;
				}
			}
		}
	}
	
	
}
