/*
 * Drives a tank enemy that shells the tagged Player once it is within Fire_Range, and breaks apart
 * when its health runs out. Awake publishes the static instance and finds the player. Update
 * measures the distance each frame and, the first time it is in range, sets Is_Aim and calls
 * PanzerAim, which repeats PanzerShoot every 5 seconds after a 1-second wait. ApplyDamage counts
 * down Panzer_Health and calls BlastVehicle, which stops the repeats, throws the hull and turret
 * with physics, and asks the level info to check its targets.
 */
using UnityEngine;

public class PanzerManager : MonoBehaviour {

	public static PanzerManager myScript;
	public GameObject Player;
	public GameObject Bullet;
	public Transform[] Patrol_Points;

	public GameObject PanzerBlast_Particle;

	public GameObject Turret;
	public GameObject Canon;

	public GameObject Bullet_Pos;

	public GameObject Muzzle_Effect;

	public float Panzer_WaitTime;

	public float Panzer_Speed;
	public float PanzerFire_Delay;
	public float Player_Offset;
	public float Fire_Range;
	public float Panzer_Health; 
	private float donePercentage;
	private float ShootAngle;
	private float TimetoAim;
	
	private Vector3 Shoot_Direction;
	private Quaternion AimDirection;
	private int DestPoint;

	 
	
	private UnityEngine.AI.NavMeshAgent agent;
	private float DistanceTo;

	private bool Is_Aim;


	private MoveTrackTest leftTrack;
	private MoveTrackTest rightTrack;

	public UnityEngine.AI.NavMeshAgent Agent
	{
		get
		{
			return agent;
		}
		set
		{
			agent = value;
		}
	}

	void Awake () {
	
		myScript = this;

		Player = GameObject.FindGameObjectWithTag("Player");
	}
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
		DistanceTo = Vector3.Distance(transform.position,Player.transform.position);

		// Is_Aim is only ever set to true here, so the firing repeat starts once and keeps going
		// even if the player moves out of range.
		if(DistanceTo <= Fire_Range && !Is_Aim)
		{
			Debug.Log("---- Shoot");
			Is_Aim = true;
			PanzerAim();
		}

	}

	public void ApplyDamage(int DamageValue)
	{
		// Example: health 50 takes 30 and drops to 20; another 30 takes it to -10 and blasts the
		// vehicle.
		if(Panzer_Health >0)
		{

			Panzer_Health -= DamageValue;

			if(Panzer_Health <= 0)
			{
				BlastVehicle();
			}
		}
		else
		{
			// A hit that arrives when health is already zero or below sets it to 0 and runs
			// BlastVehicle again.
			Panzer_Health = 0;
			BlastVehicle();
		}
	}
	void BlastVehicle()
	{
		Instantiate(PanzerBlast_Particle, transform.position + new Vector3(0,0.5f,0) ,Quaternion.identity);
		CancelInvoke("GotoNextPoint");
		CancelInvoke("PanzerAim");
		// With no arguments this cancels every invoke on this behaviour, including the PanzerShoot
		// repeat.
		CancelInvoke();
		// Rigidbodies are added only at death so physics can fling the hull and turret.
		transform.gameObject.AddComponent<Rigidbody>();
		GetComponent<Rigidbody>().AddForce(Vector3.up * 5 ,ForceMode.Impulse);
		GetComponent<Rigidbody>().AddTorque(Vector3.right * 2.5f , ForceMode.Impulse);

		Turret.AddComponent<Rigidbody>();
		Turret.GetComponent<Rigidbody>().AddForce(Vector3.right * 2 ,ForceMode.Impulse);

		GameManager.myScript.scr_LevelInfo.Check_LevelTargets();
	}


	void PanzerAim()
	{
		if(Is_Aim && Panzer_Health > 0)
		{
			InvokeRepeating("PanzerShoot",1,5);
		}
	}



	void PanzerShoot()
	{
		// Outside play (At_InGame), or while the player is dead, a shot is skipped but the repeat keeps
		// running.
		if(GameManager.myScript.CurrentGameState == GameManager.GameStates.At_InGame
		    && TPS_Controls.myScript.PlayerState != TPS_Controls.PlayerStates.Dead)
		{
			// The turret is turned toward the player before the shell is spawned.
			Turret.transform.LookAt(Player.transform);

			Debug.Log("PANZERSHOOTTT"); 
			  
				GameObject bullet = Instantiate(Bullet,Bullet_Pos.transform.position,Quaternion.identity);
				// Parenting under Bullet_Pos with a zero local position puts the shell at the
				// muzzle, and the shell then moves in that parent's local space.
				bullet.transform.parent = Bullet_Pos.transform;
				bullet.transform.localPosition = Vector3.zero;
				bullet.transform.localRotation = new Quaternion(0,-180,0,0);
				
				
				GameObject Mflash = Instantiate(Muzzle_Effect,Bullet_Pos.transform.position,Quaternion.identity);

			Mflash.transform.parent = Bullet_Pos.transform;
			Mflash.transform.localPosition = Vector3.zero;
			Mflash.transform.localRotation = new Quaternion(0,180,0,0);
		}
	}

	
	void GotoNextPoint() 
	{

	}

}
