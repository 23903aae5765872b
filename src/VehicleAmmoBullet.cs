using UnityEngine;

/// <summary>
/// Shell fired by the vehicle; it flies forward in its parent's space and acts on its first
/// collision.
/// </summary>
public class VehicleAmmoBullet : MonoBehaviour 
{
	public static VehicleAmmoBullet myScript;
	public float BulletSpeed;
	public float BulletRange;
	public GameObject Explosion_Part;
	public float Exp_Radius;
	public float DistanceFromPlayer;

	#region Methods
	void Awake()
	{
		myScript = this;
	}
	// Use this for initialization
	void Start () 
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
		// Moves in local space toward BulletRange along the parent's forward axis; a shell that
		// gets there without hitting anything ends.
		transform.localPosition = Vector3.MoveTowards (transform.localPosition, Vector3.forward * BulletRange, BulletSpeed * Time.deltaTime);
		if (transform.localPosition == Vector3.forward * BulletRange)
		{
			Disable_Bullet();
		}
	}

	void OnCollisionEnter (Collision Obj)
	{
		// Any contact queues the Destroy; it takes effect at the end of the frame, so the checks
		// below still run.
		foreach (ContactPoint contact in Obj.contacts)
		{
			Disable_Bullet();
		}

		if (Obj.transform.tag.Contains ("Barrel_Exp"))
		{
			Obj.transform.GetComponent < BarrelManager > ().Explosion_Call ();
		}

		if (Obj.transform.tag.Contains ("LandMine_Exp"))
		{
			Obj.transform.GetComponent < LandMineManager > ().Explosion_Call ();
		}

		// The health check keeps an already dead player from taking more damage.
		if (Obj.transform.tag == "Player" && PlayerManager.myScript.PlayerHealth > 0)
		{
			PlayerManager.myScript.PlayerDamage (20);
		}
	}

	void Disable_Bullet()
	{
		Destroy(gameObject);
	}
	#endregion
}
