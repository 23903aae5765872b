/*
 * Controls an enemy vehicle's turret. Update spins the tyres while Is_TyreRot is set and measures
 * the distance to Player. The first time the player comes within Fire_Range, shooting starts: the
 * first shot after 1 s, then one every 5 s. A shot fires only during At_InGame while the player is
 * alive, aiming the gun and spawning a bullet and muzzle effect at Bullet_Pos. ApplyDamage lowers
 * health, and at zero BlastVehicle stops the repeats, hands the body, gun and tyres to physics,
 * and makes the level check its targets.
 */
using UnityEngine;


public class VehicleAmmoManager : MonoBehaviour 
{
	public static VehicleAmmoManager myScript;
	public GameObject Player;
	public GameObject Bullet;
	public GameObject[] VehicleTyres;
	public Transform[] Patrol_Points;
	public GameObject Gun;
	public GameObject GunParent;
	public GameObject Part_Pos;
	public GameObject Bullet_Pos;
	public GameObject VehicleBlast_Particle;
	public float Vehicle_WaitTime;
	public float VehicleFire_Delay;
	public float Fire_Range;
	public float Vehicle_Speed=1;
	public float Vehicle_Health;
	public float TyreRotation_Speed;
	private float donePercentage;
	private float ShootAngle;
	private float TimetoAim;
	private Vector3 Shoot_Direction;
	private Quaternion AimDirection;
	private int DestPoint;
	private UnityEngine.AI.NavMeshAgent agent;
	private float DistanceTo;
	private bool Is_Aim;
	private bool Is_TyreRot;
	private bool Is_Blast;
	public GameObject Muzzle_Effect;
	public GameObject BulletLine;

	#region Methods
	public UnityEngine.AI.NavMeshAgent Agent
	{
		get
		{
			return this.agent;
		}
		
		set
		{
			this.agent = value;
		}
	}
	// Use this for initialization
	void Awake()
	{
		myScript = this;
		// The lookup is by tag once in Awake, so a Player-tagged object must exist in the scene,
		// because Update dereferences it every frame.
		Player =GameObject.FindGameObjectWithTag("Player");
		InvokeRepeating ("GotoNextPoint", 0.25f, 0.25f);
	}

	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Is_TyreRot == true)
		{
			for (int i = 0; i < VehicleTyres.Length; i++)
			{
				VehicleTyres [i].transform.Rotate (Vector3.left * Time.deltaTime * TyreRotation_Speed);
			}
		}

		DistanceTo = Vector3.Distance (transform.position, Player.transform.position);

		// Is_Aim latches, so the repeating shot is scheduled once and keeps running even if the
		// player leaves range, until BlastVehicle cancels it.
		if (DistanceTo <= Fire_Range && Is_Aim == false)
		{
			Is_Aim = true;
			VehicleAim ();
		}
	}

	/// <summary>
	/// For example, health 50 takes hits of 20 as 50, then 30, then 10, then -10, and the hit that
	/// reaches zero or below triggers the blast.
	/// </summary>
	public void ApplyDamage(int DamageValue)
	{
		if (Vehicle_Health > 0)
		{
			Vehicle_Health -= DamageValue;
			if (Vehicle_Health <= 0)
			{
				BlastVehicle();
			}
		}
		else
		{
			Vehicle_Health = 0;
			BlastVehicle();
		}
	}

	void BlastVehicle()
	{
		Is_TyreRot = false;
		CancelInvoke("GotoNextPoint");
		CancelInvoke("VehicleShoot");
		// Rigidbodies are added at runtime so that physics throws the wreck. The forces are small
		// impulses up and around the x axis.
		gameObject.transform.gameObject.AddComponent<Rigidbody> ();
		GetComponent<Rigidbody>().AddForce (Vector3.up * 0.1f, ForceMode.Impulse);
		GetComponent<Rigidbody>().AddTorque (Vector3.right * 0.1f, ForceMode.Impulse);
		GunParent.AddComponent<Rigidbody> ();
		Instantiate (VehicleBlast_Particle, transform.position + new Vector3 (0, 0.8f, 0), Quaternion.identity);
		for (int i = 0; i < VehicleTyres.Length; i++)
		{
			VehicleTyres [i].AddComponent<Rigidbody> ();
		}

		// The loose tyres are hidden after 2 s, once they have fallen.
		Invoke ("Disable_Wheels", 2);
		GameManager.myScript.scr_LevelInfo.Check_LevelTargets();
	}

	void Disable_Wheels()
	{
		for (int i = 0; i < VehicleTyres.Length; i++)
		{
			VehicleTyres [i].gameObject.SetActive(false);
		}
	}
	
	void VehicleAim()
	{
		if(Is_Aim && Vehicle_Health>0)
		{
			// The first shot comes after 1 s, then one follows every 5 s.
			InvokeRepeating("VehicleShoot",1f,5f);
		}
	}
	
	void VehicleShoot()
	{
		if(GameManager.myScript.CurrentGameState== GameManager.GameStates.At_InGame)
		{
			if (TPS_Controls.myScript.PlayerState != TPS_Controls.PlayerStates.Dead)
			{
				Gun.transform.LookAt(Player.transform);
				Debug.Log("VehicleAmmo___SHOOTTT");
				GameObject Bullet_Ref = Instantiate(Bullet, Bullet_Pos.transform.position,Bullet.transform.localRotation);
				// The bullet is parented to Bullet_Pos and zeroed locally, because
				// VehicleAmmoBullet moves in local space along its parent's forward axis.
				Bullet_Ref.transform.parent=Bullet_Pos.transform;
				Bullet_Ref.transform.localPosition=Vector3.zero;
				GameObject Muzzle_Ref= Instantiate(Muzzle_Effect, Bullet_Pos.transform.position,Quaternion.identity);
				Muzzle_Ref.transform.parent=Bullet_Pos.transform;
				Muzzle_Ref.transform.localPosition=Vector3.zero;
				Muzzle_Ref.transform.localRotation=Quaternion.identity;
			}
		}
	}

	void GotoNextPoint()
	{
	
	}
	#endregion
}
