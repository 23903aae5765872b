/*
 * Destroys its object once more than 0.75 seconds of frame time have accumulated.
 */
using UnityEngine;

public class rocketLifetime : MonoBehaviour {
	
	float lifeTime = 0f;
	
	void Update () {
		lifeTime += Time.deltaTime;
		
		if(lifeTime>0.75f)
		{
			Destroy(gameObject);
		}
	}
}
