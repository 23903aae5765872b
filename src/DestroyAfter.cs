/*
 * Deactivates its object destroyAfter seconds after each enable.
 */
using UnityEngine;

public class DestroyAfter : MonoBehaviour {

	public float destroyAfter = 0.15f;

	void OnEnable () {
		Invoke ("Setfalse", destroyAfter);
	
	}
	void Setfalse () {

		this.gameObject.SetActive(false);
		
	}

}
