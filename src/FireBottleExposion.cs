/*
 * Applies a fire bottle blast. Explosion_Call finds each collider within FireBottleExp_Radius,
 * pushes any rigidbodies away, and deals damage according to the tag. The tags cover enemies,
 * barrels, panzers, gun trucks and hitboxes. It then spawns the particle effect, sets
 * FireBottleManager's ready flag, and destroys this object after a second.
 */
using UnityEngine;

public class FireBottleExposion : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so it refers to whichever instance woke most recently.
	/// </summary>
	public static FireBottleExposion myScript;

	void Awake () {
		myScript = this;

	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public float FireBottleExp_Radius;
	public float FireBottleExp_Effect;
	public float FireBottleExp_Lift;
	public float FireBottleExp_Delay;

	void OnEnable () {

	}


		


	public GameObject FireBottleExpParticle;

	public void Explosion_Call() {
	

		Collider[] colliders = Physics.OverlapSphere (transform.position, FireBottleExp_Radius);
		foreach (Collider hit in colliders) {

			// Colliders without a Rigidbody get no push but still go through the tag checks below.
			if ( hit.GetComponent<Rigidbody> () ){
				hit.GetComponent<Rigidbody>().AddExplosionForce(FireBottleExp_Effect, transform.position, FireBottleExp_Radius, FireBottleExp_Lift );

				print("This is FireBottle Explosion");
			}
			// Do damage for Enemies
			
			if( hit.transform.tag.Contains("Enemy") ) {
				
				
				// Both entries are 100, so the random pick always deals 100.
				int[] Damages = new [] {
					100,100
				};
				int DamageIndex = Random.Range(0, Damages.Length );
				
				
				
				// The EnemyStatus is looked up on the hit object or its parents, so a child
				// collider of an enemy still routes damage to it.
				hit.transform.GetComponentInParent<EnemyStatus>().ApplyDamage( Damages[ DamageIndex], 0 );
				
			}
			// Do Explosion for Barrel
			if ( hit.transform.tag.Contains("Barrel_Exp") ) {
				
				
				
				hit.transform.GetComponent<BarrelManager>().Explosion_Call();
				
			}
			// Panzers need an exact tag match, unlike the Contains checks used for enemies,
			// barrels and hitboxes.
			if ( hit.transform.tag == "Panzer" ) {
				
				
				// Damage only lands while health is above zero.
				if (  hit.transform.GetComponent<PanzerManager>() != null  && hit.transform.GetComponent<PanzerManager>().Panzer_Health > 0 ) {
					
					// The integer Random.Range excludes its upper bound, so the index is 0 or 1,
					// giving 20 or 30 with equal chance.
					int[] Damages = new [] {
						20,30
					};
					int DamageIndex = Random.Range(0, Damages.Length );
					
					
					
					hit.transform.GetComponent<PanzerManager>().ApplyDamage( Damages[ DamageIndex] );
					
					
					
					// Called after ApplyDamage, so the bar shows the reduced health divided by
					// 100.
					EnemyHealthBar.myScript.ShowBarPercentage( hit.transform.GetComponent<PanzerManager>().Panzer_Health/100 );				
					
				}
				
				
				// GetComponentInParent also checks the hit object itself, so it is asked only when
				// the object holds no PanzerManager of its own.
				else if (  hit.transform.GetComponentInParent<PanzerManager>() != null  && hit.transform.GetComponentInParent<PanzerManager>().Panzer_Health > 0 ) {
					int[] Damages = new [] {
						20,30
					};
					int DamageIndex = Random.Range(0, Damages.Length );
					
					
					
					
					hit.transform.GetComponentInParent<PanzerManager>().ApplyDamage( Damages[ DamageIndex] );
					
					
					
					EnemyHealthBar.myScript.ShowBarPercentage( hit.transform.GetComponentInParent<PanzerManager>().Panzer_Health/100 );
					
				}
				
			}
			// Gun trucks follow the panzer pattern: their own component first, then one on a
			// parent.
			if ( hit.transform.tag == "GunTruck_Ammo" ) {
				
				
				if (  hit.transform.GetComponent<VehicleAmmoManager>() != null  && hit.transform.GetComponent<VehicleAmmoManager>().Vehicle_Health > 0 ) {
					
					int[] Damages = new [] {
						20,30
					};
					int DamageIndex = Random.Range(0, Damages.Length );
					
					
					
					
					hit.transform.GetComponent<VehicleAmmoManager>().ApplyDamage( Damages[ DamageIndex] );
					
					
					
					EnemyHealthBar.myScript.ShowBarPercentage( hit.transform.GetComponent<VehicleAmmoManager>().Vehicle_Health/100 );				
					
				}
				
				
				else if (  hit.transform.GetComponentInParent<VehicleAmmoManager>() != null  && hit.transform.GetComponentInParent<VehicleAmmoManager>().Vehicle_Health > 0 ) {
					
					int[] Damages = new [] {
						20,30
					};
					int DamageIndex = Random.Range(0, Damages.Length );
					
					
					
					
					hit.transform.GetComponentInParent<VehicleAmmoManager>().ApplyDamage( Damages[ DamageIndex] );
					
					
					
					EnemyHealthBar.myScript.ShowBarPercentage( hit.transform.GetComponentInParent<VehicleAmmoManager>().Vehicle_Health/100 );
					
				}
				
			}
			if ( hit.transform.tag.Contains("HitBox") ) {
				
				
				// The 50 damage lands only while the HitBox's linked script still has health left.
				if (  hit.transform.GetComponent<TacticalAI.HitBox>().myScript.health > 0 ) {
					
				
					hit.transform.GetComponent<TacticalAI.HitBox>().myScript.Damage(50f, false);
			
				}
				
				
				
			}


		
		}
		// The effect is destroyed after 10 seconds and the bottle after 1, so the effect outlives
		// the bottle by about nine seconds.
		GameObject FireBottleExp_Clone = Instantiate (FireBottleExpParticle, transform.position, Quaternion.identity);
		// The ready flag is set as soon as the blast is processed, before this object is removed.
		FireBottleManager.myScript.Is_FireBottleReady = true;
		Destroy (FireBottleExp_Clone, 10F);
		Destroy (gameObject, 1F);
	}




}
