/*
 * Explodes a mine after a short hop: contact with the player, another explosion or the L key calls
 * Explosion_Call, which kicks the mine up and half a second later pushes and damages everything
 * within LandMineExp_Radius, spawns the blast effect and destroys the mine. Nearby mines and
 * barrels are set off in turn.
 */
using UnityEngine;

public class LandMineManager : MonoBehaviour {
	
	public static LandMineManager myScript;
	
	public float LandMineExp_Radius;
	public float LandMineExp_Effect;
	public float LandMineExp_Lift;
	
	public GameObject LandMineExpParticle;
	
	public float LandMine_Health;
	
	public float DistanceFromPlayer;
	
	// Use this for initialization
	void Awake ()
	{
		myScript = this;
	}
	
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.L))
		{
			GetComponent<Rigidbody>().AddForce(Vector3.up*10f,ForceMode.Impulse);
			GetComponent<Rigidbody>().AddTorque(Vector3.right*10f,ForceMode.Impulse);
			// The L key adds a bigger kick and a one-second wait before the usual 0.5 s fuse.
			Invoke ("Explosion_Call",1f);
		}
		
		if (LandMine_Health <= 0)
		{
			
		}
		
	}

	public void Explosion_Call ()
	{
		GetComponent<Rigidbody>().AddForce(Vector3.up*5f,ForceMode.Impulse);
		GetComponent<Rigidbody>().AddTorque(Vector3.right*5f,ForceMode.Impulse);
		Invoke ("ExlosionActivate",0.5f);
	}

	void ExlosionActivate ()
	{
		// Retagging first keeps this mine's own collider, which the overlap also finds, from
		// matching LandMine_Exp and setting itself off again.
		gameObject.tag = "None";
		
		Collider[ ] colliders = Physics.OverlapSphere(transform.position,LandMineExp_Radius);
		
        foreach(Collider hit in colliders)
        {
			if(hit.GetComponent<Rigidbody>())
			{
				hit.GetComponent<Rigidbody>().AddExplosionForce(LandMineExp_Effect,transform.position,LandMineExp_Radius,LandMineExp_Lift);
				print ("This is LandMine Explosion");
				// Destroy takes effect at frame end, so the loop and the particle spawn below
				// still run.
				Destroy(gameObject);
			}
			
			if (hit.transform.tag == "Player")
			{
				DistanceFromPlayer = Vector3.Distance(gameObject.transform.position,hit.transform.position);
				print ("Player Got Effect");
				// Damage falls off with distance: radius 5 and distance 2 give (5 - 2) * 10 = 30;
				// beyond the radius it clamps to 0.
				PlayerManager.myScript.PlayerDamage((int)Mathf.Max(0, (LandMineExp_Radius - DistanceFromPlayer) * 10));
			}
			
			if (hit.transform.tag.Contains("Enemy"))
			{
				int[] Damages = new int[]{30,50};
				// Integer Random.Range excludes the maximum, so the index is 0 or 1 and the damage
				// 30 or 50.
				int i = Random.Range(0,Damages.Length);
				hit.transform.GetComponentInParent<EnemyStatus>().ApplyDamage(Damages[i],0);
			}
			
			if (hit.transform.tag.Contains("Barrel_Exp"))
			{
				hit.transform.GetComponent<BarrelManager>().Explosion_Call();
			}
			
			if (hit.transform.tag.Contains("LandMine_Exp"))
			{
				hit.transform.GetComponent<LandMineManager>().Explosion_Call();
			}
        }
		
		GameObject explosion = Instantiate(LandMineExpParticle, transform.position,Quaternion.identity);
		Destroy(explosion,5f);
		
	}

	void OnCollisionEnter (Collision Obj)
	{
		if (Obj.gameObject.tag == "Player")
		{
			Explosion_Call();
		}
	}
}
