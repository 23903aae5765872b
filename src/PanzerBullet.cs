using UnityEngine;

public class PanzerBullet : MonoBehaviour {

	public static PanzerBullet myScript;

	public float BulletSpeed;
	public float BulletRange;

	public GameObject Explosion_Part;

	public float Disable_Delay;
	public float Exp_Radius;

	private bool _isCol;

	public float DistanceFromPlayer;
	// Use this for initialization
	void Awake () {
	
		myScript = this;

	}
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
		// Moves in local space toward BulletRange units along local back. The shell is parented
		// under the muzzle, so its path follows the muzzle. A shell that gets there without
		// hitting anything ends.
		transform.localPosition = Vector3.MoveTowards(transform.localPosition,Vector3.back * BulletRange,BulletSpeed * Time.deltaTime);
		if(transform.localPosition == Vector3.back * BulletRange)
		{
			Disable_Bullet();
		}

	}

	/// <summary>
	/// Any collision ends the shell. Barrels and land mines inside Exp_Radius are set off, and the
	/// player takes 30 damage.
	/// </summary>
	void OnCollisionEnter(Collision Obj)
	{
		Collider [] cols = Physics.OverlapSphere(transform.position, Exp_Radius); 

		foreach(Collider col in cols ) 
		{ 
			if(col.transform.tag.Contains("Barrel_Exp"))
			{
				col.transform.GetComponent<BarrelManager>().Explosion_Call(); 

			}

			if(col.transform.tag.Contains("LandMine_Exp"))
			{
				col.transform.GetComponent<LandMineManager>().Explosion_Call(); 
			}
			
			if(col.transform.tag == "Player")
			{
				// _isCol stops a second player collider in the sphere from dealing the 30 damage
				// again; the loop goes on, so the shell still ends below.
				if(_isCol)
					continue;
				
				_isCol = true;
				
				DistanceFromPlayer = Vector3.Distance(gameObject.transform.position,col.transform.position);
				
				print ("Player Got Effect");
				
				GameObject ExpParticle =  Instantiate(Explosion_Part,transform.position,Quaternion.identity);
				Destroy(ExpParticle.gameObject,1f);
				
				PlayerManager.myScript.PlayerDamage(30);
			}
			
		}

		if(Sound_Manager._instance){
			Sound_Manager._instance.Sound_Explosion.Play();
		}

		Disable_Bullet();
		return;
	}



	

	void Disable_Bullet()
	{
		Destroy(gameObject);

	}
}
