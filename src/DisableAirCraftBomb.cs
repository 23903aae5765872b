/*
 * Handles the bomb's first collision. It spawns an explosion at the contact point, then applies
 * effects to every collider within BombExp_Radius: distance-scaled damage to the player, random
 * damage to enemies, chain explosions for barrels and landmines, and explosion force on
 * rigidbodies. Unity defers Destroy until the end of the frame, so the whole method still runs
 * after the first Destroy call.
 */
using UnityEngine;

public class DisableAirCraftBomb : MonoBehaviour {

	
	public GameObject ExplosionPrefab;
	public float Disable_Delay;
	public float DistanceFromPlayer;
	public float BombExp_Radius,BombExp_Effect,Bomb_ExpLift;
	
	
	
	// Use this for initialization
	void Start () {
		
	}

	void OnCollisionEnter(Collision collision)
	{
		ContactPoint contact = collision.contacts[0];
		// The prefab's up axis is turned to face along the surface normal at the contact.
		Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
		Vector3 pos = contact.point;
		
		Instantiate(ExplosionPrefab, pos, rot);
		Destroy(gameObject);
		
		gameObject.tag = "None";
		
		
		Collider[] colliders = Physics.OverlapSphere(transform.position, BombExp_Radius);
		
		foreach (Collider hit in colliders) 
		{
			
			if(hit.transform.tag == "Player")
			{
				DistanceFromPlayer = Vector3.Distance(gameObject.transform.position , hit.transform.position);
				
				print ("Player Got Effect with Aircraft");
				// Damage is (radius − distance) × 10, clamped at 0 and truncated to int. With a
				// radius of 5 and a distance of 2.3, the player takes 27, and at 5 or beyond takes
				// 0.
				PlayerManager.myScript.PlayerDamage( (int)Mathf.Max(0, (BombExp_Radius - DistanceFromPlayer) *10)) ;
			}
			
			// Contains matches any tag with "Enemy" in it, not just the exact tag.
			if(hit.transform.tag.Contains("Enemy"))
			{
				int[] Damages	= new int[]{30,50};
				// The integer Random.Range excludes its maximum, so this picks 30 or 50 with equal
				// odds.
				int DamageIndex	= Random.Range(0,Damages.Length);
				
				
				// EnemyStatus is looked up on the hit object or its parents, since colliders can
				// sit on child parts.
				hit.transform.GetComponentInParent<EnemyStatus>().ApplyDamage( Damages[DamageIndex], 0);
				
			}
			
			
			
			if(hit.transform.tag.Contains("Barrel_Exp"))
			{
				
				hit.transform.GetComponent<BarrelManager>().Explosion_Call();
				
			}
			
			


			
			if(hit.transform.tag.Contains("LandMine_Exp"))
			{
				
				hit.transform.GetComponent<LandMineManager>().Explosion_Call();
				
				
				
				
				
			}
			
			
			
			// force for impact effect
			if(hit.GetComponent<Rigidbody>())
			{
				// The force falls off across BombExp_Radius, and Bomb_ExpLift adds upward lift.
				hit.GetComponent<Rigidbody>().AddExplosionForce(BombExp_Effect,transform.position,BombExp_Radius,Bomb_ExpLift);
				print ("This is LandMine Explosion");
				Destroy (gameObject);
				
			}
		}
		
		Destroy (gameObject);
		
	}
}
