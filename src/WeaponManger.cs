/*
 * Drives the player's hitscan weapon by casting a ray from the main camera along its forward
 * direction. Every frame, Update uses this ray to recolour the crosshair and to show the health of
 * whatever damageable target lies under it. On each shot, Call_Fire casts the same ray to apply
 * damage, spawn muzzle, impact and blood effects, and send a tracer to the hit point. Firing() is
 * the entry point: it clears Is_ReadyToFire and runs Call_Fire at once, or 0.25 s later when
 * crouch-firing. Call_Fire counts the bullet and, in most cases, schedules FiringTrue after
 * BulletDelay to re-arm the weapon. FiredBullets is counted against MagazineSize, reloads are
 * requested through TPS_Controls, and MagazineFill resets the count afterwards.
 */
using UnityEngine;
using TacticalAI;

public class WeaponManger : MonoBehaviour {
	/// <summary>
	/// Set in Awake. If several instances exist, the one whose Awake ran last is the one other
	/// scripts reach.
	/// </summary>
	public static WeaponManger myScript;
	
	/// <summary>
	/// Cleared at the start of every Firing call and set back to true only by FiringTrue, so other
	/// scripts can gate shots on it. This class never reads it.
	/// </summary>
	public bool Is_ReadyToFire;
	/// <summary>
	/// Number of shots allowed before a reload is requested. Firing and Call_Fire both compare
	/// FiredBullets against it.
	/// </summary>
	public int MagazineSize;
	/// <summary>
	/// Seconds between a shot resolving and FiringTrue re-arming the weapon; it is passed to Invoke
	/// in Call_Fire.
	/// </summary>
	public float BulletDelay;	// For AUTO Mode.
	[Tooltip("Weapon Number for Animation 0 or 2.")]
	public float WeaponType;
	public GameObject MuzzleSplash;
	/// <summary>
	/// Parent for each muzzle flash clone. Its rotation also orients the flash and the tracer line.
	/// </summary>
	public GameObject MuzzleSplashPos;
	[HideInInspector]
	public GameObject MuzzleSplashClone;
	[HideInInspector]
	public GameObject ImpactClone;
	[HideInInspector]
	public GameObject BulletLineClone;
	/// <summary>
	/// Call_Fire picks impact prefabs by the hit tag: Imapact_SoftBody for Untagged surfaces,
	/// Imapact_Concrete for Road, and Imapact_Iron for vehicles, aircraft, drones and helicopters.
	/// </summary>
	public GameObject Imapact_SoftBody;
	public GameObject Imapact_Iron;
	public GameObject Imapact_Wood;
	public GameObject Imapact_Concrete;
	/// <summary>
	/// Call_Fire reads index 0 for Enemy_Head hits and index 5 for every other body hit, so the
	/// array needs at least six entries.
	/// </summary>
	public GameObject[] Impacts_Blood;
	public GameObject BulletLine;

	//--- APPLY DAMAGE TO CURRENT WEAPON TO GUNS AND TARGETS ---//
	public float _fDamageval = 20; //damage value 
	[HideInInspector] 
	public int FiredBullets;

	/// <summary>
	/// Selects the higher damage tables in Call_Fire, raises _fDamageval in Start, and shows the
	/// reload ring after every shot.
	/// </summary>
	public bool Is_Sniper;
	/// <summary>
	/// Read only in Update. When it is set and the aim ray lands on an Untagged or unmatched tag,
	/// ChangeMeshTo(0) is called on the EnemyStatus in its parents, provided that EnemyStatus's
	/// health is above 0. An EnemyStatus must be found there, or the lookup result is null.
	/// </summary>
	public GameObject TempObj;

	//----- SINGLETON KIND OF DECLARATION CLASS
	void Awake()
	{
		// Assigned in Awake rather than Start, so other scripts' Start methods can already reach
		// this instance.
		myScript = this;
	}

	void Start()
	{
		// Runs once before the first Update, so the sniper damage of 100 replaces whatever
		// _fDamageval was set to in the inspector.
		if (Is_Sniper) 
		{
			_fDamageval = 100;
		}
	}

	void Update () {
		// With no camera tagged MainCamera, the whole update is skipped and the crosshair and
		// health bar keep their last state.
		if (Camera.main != null)
		{
			RaycastHit aHit = new RaycastHit ();
			Debug.DrawRay (Camera.main.transform.position, Camera.main.transform.forward * 100, Color.cyan);
			// The ray is limited to 1000 world units by the maxDistance argument. The factor of
			// 100 on the direction only affects the debug line drawn above.
			if (Physics.Raycast (Camera.main.transform.position, Camera.main.transform.forward * 100.0f, out aHit, 1000)) {
				// Tags are matched with Contains, and the first matching branch wins. For example,
				// a tag containing both "HitBox" and "Panzer" takes this branch.
				if (aHit.transform.tag.Contains ("HitBox")) {
					// turn crosshair to GREEN..
					if (Crosshair.myScript != null) 
					{
						// The crosshair turns green only while the owner's health is above 0, but
						// the bar below is still updated at zero health.
						if (aHit.transform.GetComponent<HitBox> ().myScript.health > 0) {
							Crosshair.myScript.ApplyColor (true);
						}
					}
					// Health is divided by 100 to get a bar fraction; a health of 45 shows as
					// 0.45.
					EnemyHealthBar.myScript.ShowBarPercentage (aHit.transform.GetComponent<HitBox> ().myScript.health/100f);
				} else if (aHit.transform.tag.Contains ("Panzer")) {
					// turn crosshair to GREEN..
					if (Crosshair.myScript != null) 
					{
						Crosshair.myScript.ApplyColor (true);
					}
					// Both the object's own lookup and the parent lookup run. When the hit object
					// itself carries a PanzerManager, GetComponentInParent returns that same one,
					// so the bar is set twice with the same value.
					if (aHit.transform.GetComponent<PanzerManager> ()) 
					{
						if (aHit.transform.GetComponent<PanzerManager> ().Panzer_Health > 0) 
						{
							EnemyHealthBar.myScript.ShowBarPercentage (aHit.transform.GetComponent<PanzerManager> ().Panzer_Health / 100f); // Dsiplay Enemy Helath Bar
						}
					}

					// FOR GUNS..
					if (aHit.transform.GetComponentInParent<PanzerManager> ()) 
					{
						if (aHit.transform.GetComponentInParent<PanzerManager> ().Panzer_Health > 0) 
						{
							EnemyHealthBar.myScript.ShowBarPercentage (aHit.transform.GetComponentInParent<PanzerManager> ().Panzer_Health / 100f);
						}
					}
				} else if (aHit.transform.tag.Contains ("GunTruck_Ammo")) {
					// turn crosshair to GREEN..
					if (Crosshair.myScript != null) 
					{
						Crosshair.myScript.ApplyColor (true);
					}
					// Same pattern as the Panzer branch: the object's own VehicleAmmoManager is
					// checked first, then the one found through its parents.
					if (aHit.transform.GetComponent<VehicleAmmoManager> ()) 
					{
						if (aHit.transform.GetComponent<VehicleAmmoManager> ().Vehicle_Health > 0) 
						{
							EnemyHealthBar.myScript.ShowBarPercentage (aHit.transform.GetComponent<VehicleAmmoManager> ().Vehicle_Health / 100f);	// Display Enemy Helath Bar
						}
					}

					// FOR GUNS..
					if (aHit.transform.GetComponentInParent<VehicleAmmoManager> ()) 
					{
						if (aHit.transform.GetComponentInParent<VehicleAmmoManager> ().Vehicle_Health > 0) 
						{
							EnemyHealthBar.myScript.ShowBarPercentage (aHit.transform.GetComponentInParent<VehicleAmmoManager> ().Vehicle_Health / 100f);
						}
					}
				} else if (aHit.transform.tag.Contains ("AirCraft")) {

                    Debug.Log("----- AIRCRAFT");
					// turn crosshair to GREEN..
					if (Crosshair.myScript != null) 
					{
						Crosshair.myScript.ApplyColor (true);
					}
					// For aircraft, drones and helicopters, only a component on the hit object
					// itself is checked, not one on its parents.
					if (aHit.transform.GetComponent<AircraftTest> ()) 
					{
						if (aHit.transform.GetComponent<AircraftTest> ().Plane_Health > 0) 
						{
							EnemyHealthBar.myScript.ShowBarPercentage (aHit.transform.GetComponent<AircraftTest> ().Plane_Health / 100f);	// Display Enemy Helath Bar
						}
					}
				} else if (aHit.transform.tag.Contains ("Drone")) {
					// turn crosshair to GREEN..
					if (Crosshair.myScript != null) 
					{
						Crosshair.myScript.ApplyColor (true);
					}
					if (aHit.transform.GetComponent<DroneManager> ()) 
					{
						if (aHit.transform.GetComponent<DroneManager> ().DroneHealth > 0) 
						{
							EnemyHealthBar.myScript.ShowBarPercentage (aHit.transform.GetComponent<DroneManager> ().DroneHealth / 100f);	// Display Enemy Helath Bar
						}
					}
				} else if (aHit.transform.tag.Contains ("Helicopter")) {
					// turn crosshair to GREEN..
					if (Crosshair.myScript != null) 
					{
						Crosshair.myScript.ApplyColor (true);
					}
					if (aHit.transform.GetComponent<HelicopterManager> ()) 
					{
						if (aHit.transform.GetComponent<HelicopterManager> ().HelicopterHealth > 0) 
						{
							EnemyHealthBar.myScript.ShowBarPercentage (aHit.transform.GetComponent<HelicopterManager> ().HelicopterHealth / 100f);	// Display Enemy Helath Bar
						}
					}
				} else if (aHit.transform.tag.Contains ("Barrel_Exp") || aHit.transform.tag.Contains ("LandMine_Exp")) {
					// turn croshair to GREEN.
					if (Crosshair.myScript != null) 
					{
						Crosshair.myScript.ApplyColor (true);
					}
				} else if (aHit.transform.tag.Contains ("Untagged")) {
					// turn crosshair to default..
					Crosshair.myScript.ApplyColor (false);

					// Untagged surfaces always hide the bar, whether or not TempObj is set.
					EnemyHealthBar.myScript.ShowBarPercentage (0); // Hide Enemy Health Bar.
					if (TempObj != null) {
						if (TempObj.transform.GetComponentInParent<EnemyStatus> ().CurrentHealth > 0) {
							TempObj.transform.GetComponentInParent<EnemyStatus> ().ChangeMeshTo (0);
						}
					}
				} else {
					// turn crosshair to default.. 
					Crosshair.myScript.ApplyColor (false);

					//--- HIDE THE HEALTH BAR.
					if (TempObj != null) {
						if (TempObj.transform.GetComponentInParent<EnemyStatus> ().CurrentHealth > 0) {
							TempObj.transform.GetComponentInParent<EnemyStatus> ().ChangeMeshTo (0);
						}
						// Here the bar is hidden only inside the TempObj check, so with TempObj
						// null the bar keeps its last value on other tags.
						EnemyHealthBar.myScript.ShowBarPercentage (0); // Hide Enemy Health Bar.
					}
				}
			} else {
				// turn crosshair to default.. 
				Crosshair.myScript.ApplyColor (false);
				// Nothing was hit within 1000 units, so the crosshair resets and the bar is
				// hidden.
				EnemyHealthBar.myScript.ShowBarPercentage (0); // Hide Enemy Health Bar.
			}
		}
	}

    #region DELAY_FOR_MACHINEGUN

    public void Firing()
	{
		// Cleared first so another shot cannot start until FiringTrue runs. On the empty-magazine
		// path below, nothing here re-arms it; MagazineFill does that one second after a refill.
		Is_ReadyToFire = false;
		if (Sound_Manager._instance != null) 
		{
			// The shot sound plays before the magazine check, so it also sounds when FiredBullets
			// has reached MagazineSize.
			AudioSource.PlayClipAtPoint (Sound_Manager._instance.Sound_Bullet.GetComponent<AudioSource>().clip,transform.position,1.0f);
		}
        if (FiredBullets < MagazineSize)
        {
			// Crouch-firing delays the shot by 0.25 s. Invoke finds Call_Fire by its string name,
			// so renaming that method stops this call without any compile error.
			if (TPS_Controls.myScript.PlayerState == TPS_Controls.PlayerStates.CrouchFiring) {
				Invoke ("Call_Fire", 0.25f);
			} else {
				Call_Fire ();
			}
        }
        else if (FiredBullets >= MagazineSize)
        {
            // A reload is requested only when the player is not already reloading or firing.
            // ReloadCall_In takes 2 for a crouch reload and 1 for a standing reload.
            if (TPS_Controls.myScript.PlayerState != TPS_Controls.PlayerStates.Reloading 
                && TPS_Controls.myScript.PlayerState != TPS_Controls.PlayerStates.CrouchReloading 
                && TPS_Controls.myScript.PlayerState != TPS_Controls.PlayerStates.CrouchFiring 
                && TPS_Controls.myScript.PlayerState != TPS_Controls.PlayerStates.Firing)
            {
				if (TPS_Controls.myScript.PlayerState == TPS_Controls.PlayerStates.CrouchFiring || TPS_Controls.myScript.PlayerState == TPS_Controls.PlayerStates.Crouch) {
					TPS_Controls.myScript.ReloadCall_In (2); // 2 = Crouch Reload..
				} else {
					TPS_Controls.myScript.ReloadCall_In (1);	// 1 = Normal Mode Reload
				}
            }
        }
    }

    void Call_Fire()
    {
        // Incremented before the raycast, so a shot that hits nothing still uses up a bullet and
        // adds to GameManager's global shot tally.
        FiredBullets = FiredBullets + 1;
        GameManager.myScript.ShootedBulletCount = GameManager.myScript.ShootedBulletCount + 1;
        // The flash is spawned at the origin, then parented and moved to local zero, so it ends up
        // exactly on MuzzleSplashPos.
        MuzzleSplashClone = Instantiate(MuzzleSplash, Vector3.zero, MuzzleSplashPos.transform.rotation);
        MuzzleSplashClone.transform.parent = MuzzleSplashPos.transform;
        MuzzleSplashClone.transform.localPosition = Vector3.zero;

        RaycastHit aHit = new RaycastHit();
        Debug.DrawRay(Camera.main.transform.position, Camera.main.transform.forward * 100, Color.red);
        
        if (Is_Sniper)
        {
            // For a sniper, the reload ring appears after every shot, whether or not it hits
            // anything.
            PlayAreaManager.myScript.ShowReloadRing();
        }

        // Uses the same camera ray as Update, so a shot lands where the crosshair colour
        // indicated.
        if (Physics.Raycast (Camera.main.transform.position, Camera.main.transform.forward * 100.0f, out aHit, 1000))
        {
            Debug.Log("Hit Name :: PLAYER :: " + aHit.transform.tag);
           
            // Vehicle, aircraft, drone, helicopter and HitBox checks are separate ifs, so one tag
            // can enter several of them. Panzer and GunTruck_Ammo are matched exactly here, while
            // Update matches them with Contains.
            if (aHit.transform.tag == "Panzer")
            {
                //PANZER

                // STATIC..
                if (aHit.transform.GetComponent<PanzerManager>() != null)
                {
                    // Damage and the bar update happen only while health is above 0. The iron
                    // spark below spawns either way.
                    if (aHit.transform.GetComponent<PanzerManager>().Panzer_Health > 0)
                    {
						if (Is_Sniper) 
						{
							int[] DamageValue = new int[] { 20, 30 };
							int DamageIndex = Random.Range (0, DamageValue.Length - 1);
							aHit.transform.GetComponent<PanzerManager> ().ApplyDamage (DamageValue [DamageIndex]);
						} 
						else 
						{
							int[] DamageValue = new int[] { 5,10 };
							int DamageIndex = Random.Range (0, DamageValue.Length - 1);
							aHit.transform.GetComponent<PanzerManager> ().ApplyDamage (DamageValue [DamageIndex]);
						}
                        EnemyHealthBar.myScript.ShowBarPercentage (aHit.transform.GetComponent<PanzerManager>().Panzer_Health / 100f);
                    }

                    // FromToRotation turns the prefab's up axis onto the surface normal. A further
                    // 90° about X and a random yaw follow; integer Random.Range(-90, 90) yields
                    // -90 to 89.
                    ImpactClone = Instantiate(Imapact_Iron, aHit.point, Quaternion.FromToRotation(Vector3.up, aHit.normal));
                    ImpactClone.transform.localRotation = ImpactClone.transform.localRotation * Quaternion.Euler(90, Random.Range(-90, 90), 0);
                    // Parenting the impact to the hit transform makes it move with the vehicle.
                    ImpactClone.transform.parent = aHit.transform;
                }

                // FOR TURRET.. GetComponentInParent also finds a PanzerManager on the hit object
                // itself, so it is asked only when the object holds none.
                else if (aHit.transform.GetComponentInParent<PanzerManager>() != null)
                {
                    Debug.Log("--- TURRETTTTTTTTT");
                    if (aHit.transform.GetComponentInParent<PanzerManager>().Panzer_Health > 0)
                    {
						if (Is_Sniper) 
						{
							int[] DamageValue = new int[] { 50, 80 };
							int DamageIndex = Random.Range (0, DamageValue.Length - 1);
							aHit.transform.GetComponentInParent<PanzerManager> ().ApplyDamage (DamageValue [DamageIndex]);
						} 
						else 
						{
							int[] DamageValue = new int[] { 5,10 };
							int DamageIndex = Random.Range (0, DamageValue.Length - 1);
							Debug.Log ("--- TURRET DEC === " + DamageValue [DamageIndex]);
							if (aHit.transform.GetComponentInParent<PanzerManager> () != null) 
							{
								aHit.transform.GetComponentInParent<PanzerManager> ().ApplyDamage (DamageValue [DamageIndex]);
							}
						}
						// The bar reads Panzer_Health after the damage was applied, so it shows
						// the remaining health as a fraction of 100.
						EnemyHealthBar.myScript.ShowBarPercentage (aHit.transform.GetComponentInParent<PanzerManager> ().Panzer_Health/100f); // Dsiplay Enemy Helath Bar
                    }

                    ImpactClone = Instantiate(Imapact_Iron, aHit.point, Quaternion.FromToRotation(Vector3.up, aHit.normal));
                    ImpactClone.transform.localRotation = ImpactClone.transform.localRotation * Quaternion.Euler(90, Random.Range(-90, 90), 0);
                    ImpactClone.transform.parent = aHit.transform;
                }
            }
            if (aHit.transform.tag == "GunTruck_Ammo")
            {
                //UNARMORED_VEHICLE
                
                // STATIC..
                if (aHit.transform.GetComponent<PanzerManager>() != null)
                {
                    if (aHit.transform.GetComponent<VehicleAmmoManager>().Vehicle_Health > 0)
                    {
						if (Is_Sniper) 
						{
							int[] DamageValue = new int[] { 20,30 };
							int DamageIndex = Random.Range (0, DamageValue.Length - 1);
							aHit.transform.GetComponent<VehicleAmmoManager> ().ApplyDamage (DamageValue [DamageIndex]);
						} 
						else 
						{
							int[] DamageValue = new int[] { 20,30 };
							int DamageIndex = Random.Range (0, DamageValue.Length - 1);
							aHit.transform.GetComponent<VehicleAmmoManager> ().ApplyDamage (DamageValue [DamageIndex]);
						}
                        EnemyHealthBar.myScript.ShowBarPercentage (aHit.transform.GetComponent<VehicleAmmoManager>().Vehicle_Health / 100f);
                    }

                    ImpactClone = Instantiate(Imapact_Iron, aHit.point, Quaternion.FromToRotation(Vector3.up, aHit.normal));
                    ImpactClone.transform.localRotation = ImpactClone.transform.localRotation * Quaternion.Euler(90, Random.Range(-90, 90), 0);
                    ImpactClone.transform.parent = aHit.transform;
                }

                // FOR TURRET..
                if (aHit.transform.GetComponentInParent<VehicleAmmoManager>() != null)
                {
                    if (aHit.transform.GetComponentInParent<VehicleAmmoManager>().Vehicle_Health > 0)
                    {
						if (Is_Sniper) 
						{
							int[] DamageValue = new int[] { 20,30 };
							int DamageIndex = Random.Range (0, DamageValue.Length - 1);
							aHit.transform.GetComponentInParent<VehicleAmmoManager> ().ApplyDamage (DamageValue [DamageIndex]);
						} 
						else 
						{
							int[] DamageValue = new int[] { 20,30 };
							int DamageIndex = Random.Range (0, DamageValue.Length - 1);
							aHit.transform.GetComponentInParent<VehicleAmmoManager> ().ApplyDamage (DamageValue [DamageIndex]);
						}
                        EnemyHealthBar.myScript.ShowBarPercentage (aHit.transform.GetComponentInParent<VehicleAmmoManager>().Vehicle_Health / 100f);
                    }

                    ImpactClone = Instantiate(Imapact_Iron, aHit.point, Quaternion.FromToRotation(Vector3.up, aHit.normal));
                    ImpactClone.transform.localRotation = ImpactClone.transform.localRotation * Quaternion.Euler(90, Random.Range(-90, 90), 0);
                    ImpactClone.transform.parent = aHit.transform;
                }
            }
            // Aircraft, drone and helicopter tags are matched with Contains, so tag variants that
            // include these words also take these branches.
            if (aHit.transform.tag.Contains("AirCraft"))
            {
                //AIRCRAFT..
                if (aHit.transform.GetComponent<AircraftTest>() != null)
                {
                    if (aHit.transform.GetComponent<AircraftTest>().Plane_Health > 0)
                    {
						if (Is_Sniper) 
						{
							int[] DamageValue = new int[] { 50, 80 };
							int DamageIndex = Random.Range (0, DamageValue.Length - 1);
							aHit.transform.GetComponent<AircraftTest> ().ApplyDamage (DamageValue [DamageIndex]);
						} 
						else 
						{
							int[] DamageValue = new int[] { 10,20 };
							int DamageIndex = Random.Range (0, DamageValue.Length - 1);
							aHit.transform.GetComponent<AircraftTest> ().ApplyDamage (DamageValue [DamageIndex]);
						}
                        EnemyHealthBar.myScript.ShowBarPercentage (aHit.transform.GetComponent<AircraftTest>().Plane_Health / 100f);
                    }

                    // The impact spawns even when the aircraft's health is already 0, and it is
                    // parented so it follows the plane.
                    ImpactClone = Instantiate(Imapact_Iron, aHit.point, Quaternion.FromToRotation(Vector3.up, aHit.normal));
                    ImpactClone.transform.localRotation = ImpactClone.transform.localRotation * Quaternion.Euler(90, Random.Range(-90, 90), 0);
                    ImpactClone.transform.parent = aHit.transform;
                }
            }
            if (aHit.transform.tag.Contains("Drone"))
            {
                // DRONE
                if (aHit.transform.GetComponent<DroneManager>() != null)
                {
                    if (aHit.transform.GetComponent<DroneManager>().DroneHealth > 0)
                    {
						if (Is_Sniper) 
						{
							int[] DamageValue = new int[] { 50, 80 };
							int DamageIndex = Random.Range (0, DamageValue.Length - 1);
							aHit.transform.GetComponent<DroneManager> ().ApplyDamage (DamageValue [DamageIndex]);
						} 
						else 
						{
							int[] DamageValue = new int[] { 20,30 };
							int DamageIndex = Random.Range (0, DamageValue.Length - 1);
							aHit.transform.GetComponent<DroneManager> ().ApplyDamage (DamageValue [DamageIndex]);
						}
                        EnemyHealthBar.myScript.ShowBarPercentage (aHit.transform.GetComponent<DroneManager>().DroneHealth / 100f);
                    }

                    ImpactClone = Instantiate(Imapact_Iron, aHit.point, Quaternion.FromToRotation(Vector3.up, aHit.normal));
                    ImpactClone.transform.localRotation = ImpactClone.transform.localRotation * Quaternion.Euler(90, Random.Range(-90, 90), 0);
                    // Parenting keeps the spark attached to the moving drone.
                    ImpactClone.transform.parent = aHit.transform;
                }
            }
            if (aHit.transform.tag.Contains("Helicopter"))
            {
                // HELICOPTER..
                if (aHit.transform.GetComponent<HelicopterManager>() != null)
                {
                    if (aHit.transform.GetComponent<HelicopterManager>().HelicopterHealth > 0)
                    {
						if (Is_Sniper) 
						{
							int[] DamageValue = new int[] { 50, 80 };
							int DamageIndex = Random.Range (0, DamageValue.Length - 1);
							aHit.transform.GetComponent<HelicopterManager> ().ApplyDamage (DamageValue [DamageIndex]);
						} 
						else 
						{
							int[] DamageValue = new int[] { 20,30 };
							int DamageIndex = Random.Range (0, DamageValue.Length - 1);
							aHit.transform.GetComponent<HelicopterManager> ().ApplyDamage (DamageValue [DamageIndex]);
						}
                        EnemyHealthBar.myScript.ShowBarPercentage (aHit.transform.GetComponent<HelicopterManager>().HelicopterHealth / 100f);
                    }

                    ImpactClone = Instantiate(Imapact_Iron, aHit.point, Quaternion.FromToRotation(Vector3.up, aHit.normal));
                    ImpactClone.transform.localRotation = ImpactClone.transform.localRotation * Quaternion.Euler(90, Random.Range(-90, 90), 0);
                    // As with the other vehicles, the spark is attached to the helicopter so it
                    // travels with it.
                    ImpactClone.transform.parent = aHit.transform;
                }
            }
            if (aHit.transform.tag.Contains("HitBox"))
            {
                //ENEMY_BODY_PARTS
                // BLOOD IMPACT
                ImpactClone = Instantiate(Impacts_Blood[5], aHit.point, Quaternion.FromToRotation(Vector3.up, aHit.normal));
                // The blood effect is spawned before the health check, so hits on a HitBox whose
                // owner has no health left still bleed.
                ImpactClone.transform.localRotation = ImpactClone.transform.localRotation * Quaternion.Euler(0, Random.Range(-90, 90), 0);
				// HitBox damage goes to the owner script reached through myScript. Head boxes deal
				// a flat 100, and other boxes deal _fDamageval (20 by default, 100 for a sniper).
				if (aHit.transform.GetComponent<HitBox> ().myScript.health > 0) 
				{
					// Decreasing Enemy Health.
					if (aHit.transform.GetComponent<HitBox> ().IsHead) {
						aHit.transform.GetComponent<HitBox> ().myScript.Damage (100, false);
						// Counted only for head hits on an owner that was still alive when hit.
						PlayAreaManager.myScript._iHeadShotCount++;	// HEAD_SHOT_COUNT.
					} else {
						aHit.transform.GetComponent<HitBox> ().myScript.Damage (_fDamageval, false);
					}
				}
            }


			//---------- For EnemyStatus..
			//---- Seems to be Enemy HEAD..
			if (aHit.transform.tag == "Enemy_Head")
			{
				// Enemy_* tags damage the EnemyStatus found on the hit part or its parents. Unlike
				// the vehicle branches, ApplyDamage is called without checking health first. The
				// second argument is 1 for head hits and 0 for every other part.
				if (Is_Sniper) 
				{
					int[] DamageValue = new int[] { 100,100};
					int DamageIndex = Random.Range (0, DamageValue.Length - 1);
					aHit.transform.GetComponentInParent<EnemyStatus> ().ApplyDamage (DamageValue[DamageIndex],1);
				} 
				else 
				{
					int[] DamageValue = new int[] { 90, 100 };
					int DamageIndex = Random.Range (0, DamageValue.Length - 1);
                    
                    aHit.transform.GetComponentInParent<EnemyStatus> ().ApplyDamage (DamageValue[DamageIndex],1);
				}

				// Display Health Bar.
				EnemyHealthBar.myScript.ShowBarPercentage (aHit.transform.GetComponentInParent<EnemyStatus> ().CurrentHealth/100f);
				// BLOOD IMPACT
				ImpactClone = Instantiate (Impacts_Blood [0], aHit.point, Quaternion.FromToRotation (Vector3.up, aHit.normal));
				// Head blood uses Impacts_Blood[0] aligned to the surface normal, with a random
				// yaw. It is not parented, so it stays where it spawned.
				ImpactClone.transform.localRotation = ImpactClone.transform.localRotation * Quaternion.Euler (0, Random.Range (-90, 90), 0);
			} 
			//--- Seems to be Enemy BODY..
			else if (aHit.transform.tag == "Enemy_Spine" || aHit.transform.tag == "Enemy_Hip")
			{
				if (Is_Sniper) 
				{
					int[] DamageValue = new int[] { 80, 90 };
					int DamageIndex = Random.Range (0, DamageValue.Length - 1);
					aHit.transform.GetComponentInParent<EnemyStatus> ().ApplyDamage (DamageValue[DamageIndex],0);
				} 
				else 
				{
					int[] DamageValue = new int[] { 30,50 };
					int DamageIndex = Random.Range (0, DamageValue.Length - 1);
					aHit.transform.GetComponentInParent<EnemyStatus> ().ApplyDamage (DamageValue[DamageIndex],0);

				}

				// The bar shows CurrentHealth / 100 after the damage; a CurrentHealth of 40
				// becomes 0.4.
				EnemyHealthBar.myScript.ShowBarPercentage (aHit.transform.GetComponentInParent<EnemyStatus> ().CurrentHealth/100f);
				// BLOOD IMPACT
				ImpactClone = Instantiate (Impacts_Blood [5],aHit.point, Quaternion.Euler(0, Random.Range(-90,90), 0));
			}
			//---Seems to be Enemy RightUpLeg..
			else if (aHit.transform.tag == "Enemy_RightUpLeg" || aHit.transform.tag == "Enemy_RightLeg")
			{
				if (Is_Sniper) 
				{
					int[] DamageValue = new int[] { 80, 90 };
					int DamageIndex = Random.Range (0, DamageValue.Length - 1);
					aHit.transform.GetComponentInParent<EnemyStatus> ().ApplyDamage (DamageValue[DamageIndex],0);
				} 
				else 
				{
					int[] DamageValue = new int[] { 20, 30 };
					int DamageIndex = Random.Range (0, DamageValue.Length - 1);
					aHit.transform.GetComponentInParent<EnemyStatus> ().ApplyDamage (DamageValue[DamageIndex],0);
				}
				// Leg hits share the body damage tables: 80 or 90 for a sniper, 20 or 30
				// otherwise.
				EnemyHealthBar.myScript.ShowBarPercentage (aHit.transform.GetComponentInParent<EnemyStatus> ().CurrentHealth/100f);
				// BLOOD IMPACT
				ImpactClone = Instantiate (Impacts_Blood [5],aHit.point, Quaternion.Euler(0,Random.Range(-90,90),0));
			}
			else if (aHit.transform.tag == "Enemy_LeftLeg")
			{
				if (Is_Sniper) 
				{
					int[] DamageValue = new int[] { 80, 90 };
					int DamageIndex = Random.Range (0, DamageValue.Length - 1);
					aHit.transform.GetComponentInParent<EnemyStatus> ().ApplyDamage (DamageValue[DamageIndex],0);
				} 
				else 
				{
					int[] DamageValue = new int[] { 20, 30 };
					int DamageIndex = Random.Range (0, DamageValue.Length - 1);
					aHit.transform.GetComponentInParent<EnemyStatus> ().ApplyDamage (DamageValue[DamageIndex],0);
				}
				// The blood effect for this leg adds a 90° roll about Z, unlike the other limbs,
				// which use only a random yaw.
				EnemyHealthBar.myScript.ShowBarPercentage (aHit.transform.GetComponentInParent<EnemyStatus> ().CurrentHealth/100f);

				// BLOOD IMPACT
				ImpactClone = Instantiate (Impacts_Blood [5],aHit.point, Quaternion.Euler(0,Random.Range(-90,90),90));
			}
            //--------- LEFTARM OR FOREARM----------------//
            else if (aHit.transform.tag == "Enemy_LeftArm" || aHit.transform.tag == "Enemy_LeftForeArm" || aHit.transform.tag == "Enemy_RightArm" || aHit.transform.tag == "Enemy_RightForeArm")
            {
                if (Is_Sniper)
                {
                    int[] DamageValue = new int[] { 80, 90 };
                    int DamageIndex = Random.Range(0, DamageValue.Length - 1);
                    aHit.transform.GetComponentInParent<EnemyStatus>().ApplyDamage(DamageValue[DamageIndex], 0);
                }
                else
                {
                    int[] DamageValue = new int[] { 20, 30 };
                    int DamageIndex = Random.Range(0, DamageValue.Length - 1);
                    aHit.transform.GetComponentInParent<EnemyStatus>().ApplyDamage(DamageValue[DamageIndex], 0);
                }
                // Arm hits use the same tables and blood prefab as the legs. Four tags share this
                // branch.
                EnemyHealthBar.myScript.ShowBarPercentage(aHit.transform.GetComponentInParent<EnemyStatus>().CurrentHealth / 100f);

                // BLOOD IMPACT
                ImpactClone = Instantiate(Impacts_Blood[5], aHit.point, Quaternion.Euler(0, Random.Range(-90, 90), 0));
            }
            //----- Seems to be Barrel.
            else if (aHit.transform.tag == "Barrel_Exp")
            {
                // Barrels and land mines need their manager component on the hit object itself,
                // not on a parent. Every hit calls Explosion_Call.
                aHit.transform.GetComponent<BarrelManager>().Explosion_Call();
            }
			//----- Seems to be Landmine.
			else if (aHit.transform.tag == "LandMine_Exp")
			{
				aHit.transform.GetComponent<LandMineManager>().Explosion_Call();
			}
            //---- Seems to me ROAD
            else if (aHit.transform.tag == "Road")
            {
                // Road, Untagged and Vehicle tags only get an impact effect and take no damage.
                // Here the concrete prefab is used.
                ImpactClone = Instantiate(Imapact_Concrete, aHit.point, Quaternion.FromToRotation(Vector3.up, aHit.normal));
                ImpactClone.transform.localRotation = ImpactClone.transform.localRotation * Quaternion.Euler(90, Random.Range(-90, 90), 0);
                ImpactClone.transform.parent = aHit.transform;
            }
            //---- Seems to me NATURE
            else if (aHit.transform.tag == "Untagged")
            {
                // Untagged surfaces get the soft-body impact, parented so it moves with the object
                // that was hit.
                ImpactClone = Instantiate(Imapact_SoftBody, aHit.point, Quaternion.FromToRotation(Vector3.up, aHit.normal));
                ImpactClone.transform.localRotation = ImpactClone.transform.localRotation * Quaternion.Euler(90, Random.Range(-90, 90), 0);
                ImpactClone.transform.parent = aHit.transform;
            }
            //---- Seems to me VEHICLE
            else if (aHit.transform.tag == "Vehicle")
            {
                // A plain Vehicle tag gets the iron spark but no damage, unlike the Panzer and
                // GunTruck_Ammo tags.
                ImpactClone = Instantiate(Imapact_Iron, aHit.point, Quaternion.FromToRotation(Vector3.up, aHit.normal));
                ImpactClone.transform.localRotation = ImpactClone.transform.localRotation * Quaternion.Euler(90, Random.Range(-90, 90), 0);
                ImpactClone.transform.parent = aHit.transform;
            }

            //-------------
            BulletLineClone = Instantiate(BulletLine, transform.position, MuzzleSplashPos.transform.rotation);
            // The tracer starts at this object's position with the muzzle's rotation and moves
            // linearly to the hit point over 0.1 s using iTween. It is spawned only when the ray
            // hits something.
            iTween.MoveTo(BulletLineClone.gameObject, iTween.Hash("x", aHit.point.x,
                "y", aHit.point.y,
                "z", aHit.point.z,
                "time", 0.10f,
                "delay", 0,
                "easetype", iTween.EaseType.linear));

            // With MagazineSize 30, the 30th shot sets FiredBullets to 30 and requests a reload
            // here, yet FiringTrue is still scheduled, so both branches re-arm the weapon.
            if (FiredBullets >= MagazineSize)
            {
                // Unlike in Firing, the firing states are not excluded here, so a reload can be
                // requested while PlayerState is Firing or CrouchFiring.
                if (TPS_Controls.myScript.PlayerState != TPS_Controls.PlayerStates.Reloading && TPS_Controls.myScript.PlayerState != TPS_Controls.PlayerStates.CrouchReloading)
                {
						if (TPS_Controls.myScript.PlayerState == TPS_Controls.PlayerStates.CrouchFiring || TPS_Controls.myScript.PlayerState == TPS_Controls.PlayerStates.Crouch) {
							TPS_Controls.myScript.ReloadCall_In (2); // 2 = Crouch Reload..
						} else {
							TPS_Controls.myScript.ReloadCall_In (1); // 1 = Normal Mode Reload
						}
                }
                Invoke("FiringTrue", BulletDelay);
            }
            else
            {
                Invoke("FiringTrue", BulletDelay);
            }
        }
        else
        {
            //if no colliders are detected , simply reload..
            if (FiredBullets >= MagazineSize)
            {
                // On a miss, the shot that empties the magazine requests a reload but does not
                // schedule FiringTrue; the weapon is re-armed later by MagazineFill.
                if (TPS_Controls.myScript.PlayerState != TPS_Controls.PlayerStates.Reloading && TPS_Controls.myScript.PlayerState != TPS_Controls.PlayerStates.CrouchReloading)
                {
					if (TPS_Controls.myScript.PlayerState == TPS_Controls.PlayerStates.CrouchFiring || TPS_Controls.myScript.PlayerState == TPS_Controls.PlayerStates.Crouch) {
						TPS_Controls.myScript.ReloadCall_In (2); // 2 = Crouch Reload..
					} else {
						TPS_Controls.myScript.ReloadCall_In (1);	// 1 = Normal Mode Reload
					}
                }
            }
            else
            {
                // A miss with rounds left re-arms the weapon after BulletDelay, just as a hit
                // does.
                Invoke("FiringTrue", BulletDelay);
            }
        }
    }


	// TO FIRE IN MACHINEGUN MODE.
	void FiringTrue()
	{
		// Reached only through Invoke by string name from Call_Fire and MagazineFill, so renaming
		// this method silently stops re-arming.
		Is_ReadyToFire = true;
	}
    #endregion

    public void MagazineFill()
    {
        // A FiringTrue already scheduled by an earlier Invoke is not cancelled, so it may re-arm
        // the weapon before this one-second call does.
        FiredBullets = 0;
        Invoke("FiringTrue",1.0f);
    }
}
