/*
 * Flies a helicopter enemy toward the player, then hovers and fires. Start schedules HelicopterFly
 * every 0.025 s. Each call places the helicopter on the line from its start to the player's
 * current position, plus drift taken from two animation curves. When mfTime reaches 1 or the
 * player is within OffsetDistance, HelicopterFly schedules the shooting and hover invokes and
 * cancels itself. At zero health, CrashLand stops all invokes, adds a Rigidbody so the helicopter
 * falls, and removes it from the level's wave list. A collision destroys the helicopter after 1 s.
 */
using UnityEngine;

public class HelicopterManager : MonoBehaviour 
{
    [SerializeField]
    AnimationCurve[] mAnimationCurves;

    [SerializeField]
    Transform Helicopter;
     [SerializeField]
    Transform PlayerPos;
     /// <summary>
     /// mvTempPos is the latest point on the approach line. It becomes the centre of the hover once
     /// shooting starts.
     /// </summary>
     Vector3 mvStartPos, mvEndPos, mvTempPos,startPosition,currentPosition;
     float mfTime;
     float mfCurvetime;
     float mfCurvetime1;
     float mfCurvetime2;
     float mfCurvetime3 = 1.0f;
     public float Player_Offset;
     public float ShootHoverspeed;
     float counter;
     public float HelicopterHealth = 100f;
     public float SideHoverMovementOffset;
     public float ForwardHoverMovementOffset;
     public float OffsetDistance;
     public float Helicopterspeed;
     public float HelicopterStartDelay=1f;
     float Dist;
     RaycastHit hit;
     Vector3 temppos;
     public bool IsHelicopterShooting=true;

     public GameObject Bullet;
     public GameObject Bullet_Pos1, Bullet_Pos2;
     public GameObject Muzzle_Effect;
     public GameObject CrashParticle;
     GameObject CrashEffect;
     /// <summary>
     /// cnt makes TiltHelicopter alternate between left and right.
     /// </summary>
     int cnt = 0;

    void Start()
    {
        PlayerPos = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();

        mvEndPos = PlayerPos.position;
        mvStartPos = Helicopter.position;
        currentPosition = Vector3.zero;
        counter = 0f;
        InvokeRepeating("HelicopterFly", HelicopterStartDelay, 0.025f);
    }

    /// <summary>
    /// pTime 0 gives pStart and pTime 1 gives pEnd. Values outside that range are not clamped.
    /// </summary>
    Vector3 LinearMove(Vector3 pStart, Vector3 pEnd, float pTime)
    {
        return pStart + (pEnd - pStart) * pTime;

    }

    /// <summary>
    /// Rotates about the local z axis by amount·Time.deltaTime degrees.
    /// </summary>
    void HelicopterTiltRight(int amount)
    {
        //tilt right only
        transform.Rotate(Vector3.forward * amount * Time.deltaTime);
    }

    void HelicopterTiltLeft(int amount)
    {
        //tilt left only
        transform.Rotate(Vector3.back * amount * Time.deltaTime);
    }

    /// <summary>
    /// Every collision spawns another crash effect parented to the helicopter, so each effect is
    /// destroyed along with it.
    /// </summary>
    void OnCollisionEnter(Collision Coll)
    {
        CrashEffect = Instantiate(CrashParticle, transform.position, Quaternion.identity);

        CrashEffect.transform.parent = this.gameObject.transform;
        
        Destroy(this.gameObject,1f);
    }

    void CrashLand()
    {
        // CancelInvoke with no name stops every invoke on this component: the approach, the
        // shooting and the hover.
        CancelInvoke();

        CrashEffect = Instantiate(CrashParticle, transform.position, Quaternion.identity);
        CrashEffect.transform.parent = this.gameObject.transform;

        // The shifted centre of mass, the sideways impulse and the torque make the falling
        // helicopter tumble.
        this.transform.gameObject.AddComponent<Rigidbody>();
        this.transform.gameObject.GetComponent<Rigidbody>().centerOfMass = new Vector3(0f, 0f, 3f);
        this.transform.gameObject.GetComponent<Rigidbody>().AddForce(-10f, 0f, 0f, ForceMode.Impulse);
        this.transform.gameObject.GetComponent<Rigidbody>().AddTorque(0.2f, 6.8f, 2f, ForceMode.Impulse);

        
        // The wave list is updated before checkEnemies, so the level check no longer counts this
        // helicopter.
        Level_Info.myScript.Enemies_in_Wave.Remove(this.gameObject);
        Level_Info.myScript.checkEnemies();

        GetComponent<MapMarker>().isActive=false;
    }

    /// <summary>
    /// A hit once health is at zero or below does nothing, so CrashLand runs once.
    /// </summary>
    public void ApplyDamage(int DamageValue)
    {
        if (HelicopterHealth <= 0)
            return;
        HelicopterHealth-= DamageValue;

        if (HelicopterHealth <= 0)
        {
            CrashLand ();
        }
    }

    /// <summary>
    /// Runs every 0.1 s, but counter grows by ShootHoverspeed·Time.deltaTime, which is the current
    /// frame's length, not the invoke interval.
    /// </summary>
    void HelicopterFlywhenShoot()
    {
        Helicopter.LookAt(PlayerPos);
        startPosition = mvTempPos;

        counter += ShootHoverspeed * Time.deltaTime;

        currentPosition.x = Mathf.Sin(counter) * (SideHoverMovementOffset / 2);
        // With a = SideHoverMovementOffset/2, this reduces to z = ForwardHoverMovementOffset·|cos
        // counter|, a half-ellipse whose z offset is never negative. Example: side 10, forward 2
        // and counter π/6 give x 2.5 and z about 1.73.
        currentPosition.z = Mathf.Sqrt(Mathf.Pow(SideHoverMovementOffset / 2, 2f) - Mathf.Pow(currentPosition.x, 2f)) / ((SideHoverMovementOffset / 2) / ForwardHoverMovementOffset);

        Helicopter.position = currentPosition + startPosition;
    }

    void HelicopterShooting()
    {
     // Bullets and muzzle flashes spawn only when this ray hits something. The ray starts from a
     // point shifted by a random world-x offset within ±Player_Offset and is limited to 100 units.
     if (Physics.Raycast(transform.position + Vector3.right *Random.Range(-Player_Offset, Player_Offset), transform.forward * 200, out hit, 100))
        {
            GameObject bullet = Instantiate(Bullet, Bullet_Pos1.transform.position, Bullet.transform.localRotation);
            bullet.transform.parent = Bullet_Pos1.transform;
            bullet.transform.localPosition = Vector3.zero;
            GameObject MuzzleFire_Clone = Instantiate(Muzzle_Effect, Bullet_Pos1.transform.position, Quaternion.identity);
             MuzzleFire_Clone.transform.parent = Bullet_Pos1.transform;
             MuzzleFire_Clone.transform.localPosition = Vector3.zero;
             MuzzleFire_Clone.transform.localRotation =Quaternion.identity;

             GameObject MuzzleFire_Clone1 = Instantiate(Muzzle_Effect, Bullet_Pos2.transform.position, Quaternion.identity);
             MuzzleFire_Clone1.transform.parent = Bullet_Pos2.transform;
             MuzzleFire_Clone1.transform.localPosition = Vector3.zero;
             MuzzleFire_Clone1.transform.localRotation = Quaternion.identity;
            GameObject bullet2 = Instantiate(Bullet, Bullet_Pos2.transform.position, Bullet.transform.localRotation);
            bullet2.transform.parent = Bullet_Pos2.transform;
            bullet2.transform.localPosition = Vector3.zero;

            // The drawn ray takes a fresh random offset, so it can differ from the ray that was
            // tested.
            Debug.DrawRay(transform.position + Vector3.right * Random.Range(-Player_Offset, Player_Offset), transform.forward * 100, Color.red);
            if (hit.transform.tag == "Player" && PlayerManager.myScript.PlayerHealth > 0f)
            {
                Debug.Log("----Helicapter Shooting Player");

                int[] Damages = new int[] { 15, 25, 30 };
                // Random.Range with ints excludes the upper bound, so DamageIndex is 0 or 1 and
                // damage is 15 or 25.
                int DamageIndex = Random.Range(0, Damages.Length - 1);

                PlayerManager.myScript.PlayerDamage(Damages[DamageIndex]);
            }

        }

    }

    void Update()
    {
    }
    void TiltHelicopter()
    {
        cnt++;

        if (cnt % 2 == 0)
        {
            HelicopterTiltRight(5);
            cnt = 0;
        }

        else
        {
            HelicopterTiltLeft(5);

        }

    }

    void HelicopterFly()
    {
        Helicopter.LookAt(PlayerPos);
        //Check Distance To Start ...For Shooting
        Dist = Vector3.Distance(PlayerPos.position, transform.position);
        // IsHelicopterShooting makes the switch to shooting happen once. The rest of the current
        // call still runs after CancelInvoke.
        if (mfTime >= 1.0f || Dist <= OffsetDistance)
        {
            if (IsHelicopterShooting)
            {
                // The integer overload of Random.Range(1, 2) always returns 1, so shots repeat
                // every second.
                InvokeRepeating("HelicopterShooting", 1.0f, Random.Range(1, 2));
                InvokeRepeating("HelicopterFlywhenShoot", 0.1f, 0.1f);
                IsHelicopterShooting = false;
                CancelInvoke("HelicopterFly");
            }
        }
        // The end point follows the player on every call while the start stays fixed, so the
        // approach line swings as the player moves.
        mvEndPos = PlayerPos.position;
        // Each call adds Helicopterspeed here and about 0.001 more below (0.0009 between 0.3 and
        // 0.4). Example: a Helicopterspeed of 0.004 gives about 0.005 per call, so mfTime reaches
        // 1 after 200 calls, or 5 s.
        mfTime += Helicopterspeed;
        if (mfTime <= 1.0f)
        {
            Helicopter.position = LinearMove(mvStartPos, mvEndPos, mfTime);
            mvTempPos = Helicopter.position;

                if (mfTime <= 0.1f)
                {
                    mfTime += 0.001f;
                }
                else if (mfTime >= 0.1f && mfTime <= 0.2f)
                {
                    mfTime += 0.001f;
                }
                else if (mfTime >= 0.2f && mfTime <= 0.3f)
                {
                    mfTime += 0.001f;
                }
                else if (mfTime >= 0.3 && mfTime <= 0.4)
                {
                    mfTime += 0.0009f;
                }
                else if (mfTime >= 0.4 && mfTime <= 0.5)
                {
                    mfTime += 0.001f;
                }
                else if (mfTime >= 0.5 && mfTime <= 0.6)
                {
                    mfTime += 0.001f;
                }
                else if (mfTime >= 0.6 && mfTime <= 0.7)
                {
                    mfTime += 0.001f;
                }
                else
                {

                    mfTime += 0.001f;
                }
            
            // The two curves add up to 5 units of vertical and sideways drift, sampled on their
            // own clock that grows by 0.001 per call. mvTempPos is reset from the line on each
            // call, so the offsets do not pile up. mAnimationCurves needs at least two entries.
            mvTempPos.y = mvTempPos.y + 5 * mAnimationCurves[1].Evaluate(mfCurvetime1);
            mvTempPos.x = mvTempPos.x + 5 * mAnimationCurves[0].Evaluate(mfCurvetime1);
            mfCurvetime1 += 0.001f;
            Helicopter.position = mvTempPos;
        }
        

    }


     
}
