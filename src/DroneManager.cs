/*
 * Flies an enemy drone from its spawn point toward the object tagged Player, weaving along two
 * animation curves, then switches to hovering and firing. Start caches the player and child parts
 * and schedules DroneFly. DroneFly advances mfTime, places the drone on a line toward the player's
 * current position and adds curve offsets. When mfTime reaches 1 or the drone comes within
 * OffsetDistance, DroneFly cancels itself and schedules DroneShooting and DroneFlywhenShoot, which
 * hovers around the last flight position in mvTempPos. ApplyDamage calls CrashLand once health
 * reaches zero; CrashLand stops every invoke, turns the parts into physics debris and removes the
 * drone from the wave.
 */
using UnityEngine;
using System.Collections.Generic;

public class DroneManager : MonoBehaviour
{
    private RaycastHit hit;

    //add your 2 curves X and Y to an array in inspector.
    [SerializeField]
    AnimationCurve[] mAnimationCurves;
    //add and drag your drone to drone slot field.
    [SerializeField]
    Transform Drone;
    //add and drag your Player to Target slot field.
    [SerializeField]
    Transform PlayerPos;
    //other private variables
    Vector3 mvStartPos;
    Vector3 mvEndPos;
    Vector3 mvTempPos;
    Vector3 startPosition;
    Vector3 currentPosition;
    float mfTime = 0;
    float mfCurvetime = 0;
    float mfCurvetime1 = 0;
    float mfCurvetime2 = 0;
    float mfCurvetime3 = 1;

    //Player detection Offset
    public float Player_Offset;
    public float ShootHoverspeed;
    float counter = 0;

    public float DroneHealth = 100f;
    public float SideHoverMovementOffset;
    public float ForwardHoverMovementOffset;
    public float OffsetDistance;
    public float Dronespeed;
    float Dist = 0f;
    Vector3 temppos = new Vector3();
    public GameObject Bullet;
    public GameObject Bullet_Pos1;
    public GameObject Bullet_Pos2;
    public GameObject Muzzle_Effect;
    public GameObject CrashParticle;
    GameObject CrashEffect;
    public float DroneStartDelay = 1f;
    public GameObject DroneTail;
    public GameObject Dronewings;
    public GameObject DroneBody;

    public bool IsDroneShooting =true;
    int cnt=0;

 


    // Use this for initialization
    void Start()
    {
        PlayerPos = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        Player_Offset = 0.02f;
        // These fixed child indices need a hierarchy with at least 11 children in this order, and
        // CrashLand pushes exactly these three parts.
        DroneBody = transform.GetChild(1).gameObject;
        Dronewings = transform.GetChild(10).gameObject;
        DroneTail = transform.GetChild(2).gameObject;
        //sets starting position of drone
        mvEndPos = PlayerPos.position;
        mvStartPos = Drone.position;
        //drone current position
        currentPosition = Vector3.zero;
        counter = 0f;
        // DroneFly runs every 0.025 s rather than once per frame, so its progress depends on call
        // count, not on frame rate.
        InvokeRepeating("DroneFly", DroneStartDelay, 0.025f);
    }

    Vector3 LinearMove(Vector3 pStart, Vector3 pEnd, float pTime)
    {
        // This is an unclamped lerp: pTime 0.5 gives the midpoint. DroneFly only calls it while
        // mfTime is at most 1.
        return pStart + (pEnd - pStart) * pTime;
    }

    void DroneTiltRight(int amount)
    {
        // Rotates about the local z axis by amount degrees per second, scaled by the current
        // frame's delta.
        transform.Rotate(Vector3.forward * amount * Time.deltaTime);
    }

    void DroneTiltLeft(int amount)
    {
        transform.Rotate(Vector3.back * amount * Time.deltaTime);
    }


    void CrashLand()
    {
        // With no argument this stops DroneFly, DroneShooting and DroneFlywhenShoot, so scripts no
        // longer set the position of the falling drone.
        CancelInvoke();
        CrashEffect = Instantiate(CrashParticle, transform.position, Quaternion.identity);
        CrashEffect.transform.parent = this.gameObject.transform;
        transform.gameObject.AddComponent<Rigidbody>();
        DroneTail.transform.gameObject.AddComponent<Rigidbody>();
        DroneTail.transform.gameObject.GetComponent<Rigidbody>().AddTorque(1.8f, 0.8f, 0f, ForceMode.Impulse);
        DroneTail.transform.gameObject.GetComponent<Rigidbody>().AddForce(0, 0, 5, ForceMode.Impulse);
        DroneBody.transform.gameObject.AddComponent<Rigidbody>();
        DroneBody.transform.gameObject.GetComponent<Rigidbody>().AddTorque(0.8f, 0.8f, 0f, ForceMode.Impulse);
        DroneBody.transform.gameObject.GetComponent<Rigidbody>().AddForce(0, 0, 8, ForceMode.Impulse);
        Dronewings.transform.gameObject.AddComponent<Rigidbody>();
        Dronewings.transform.gameObject.GetComponent<Rigidbody>().AddTorque(0.8f, 0.8f, 0f, ForceMode.Impulse);
        Dronewings.transform.gameObject.GetComponent<Rigidbody>().AddForce(0, 0, 5, ForceMode.Impulse);
        Destroy(this.gameObject, 3f);
        // The drone leaves the wave list before checkEnemies runs, so the count already excludes
        // it even though the object lives for three more seconds.
        Level_Info.myScript.Enemies_in_Wave.Remove(this.gameObject);
        Level_Info.myScript.checkEnemies();
        Destroy(GetComponent("MapMarker"));

    }

    public void ApplyDamage(int DamageValue)
    {
        // Damage that comes after health reaches zero does nothing, so CrashLand runs once.
        if (DroneHealth <= 0)
            return;
        // Health is a float and damage an int. For example, from 100 three hits of 40 leave 60,
        // then 20, then -20, and only the third hit crashes the drone.
        DroneHealth -= DamageValue;
        if (DroneHealth <= 0)
        {
            CrashLand();
        }
    }

    void DroneFlywhenShoot()
    {
        Drone.LookAt(PlayerPos);
        // The hover is centred on the last position DroneFly set. currentPosition.y stays 0, so
        // the height does not change.
        startPosition = mvTempPos;
        // Increase counter based on maximum objects circling * circling speed * time
        counter += ShootHoverspeed * Time.deltaTime;

        // Calculate the position of the shooting drone.
        currentPosition.x = Mathf.Sin(counter) * (SideHoverMovementOffset / 2);
        // With r = SideHoverMovementOffset / 2, z works out to ForwardHoverMovementOffset *
        // |cos(counter)|. With r = 2 and Forward = 1, counter 0 gives x 0, z 1, and counter π/2
        // gives x 2, z 0. The drone sways on a half-ellipse in world axes that never goes behind
        // its centre.
        currentPosition.z = Mathf.Sqrt(Mathf.Pow(SideHoverMovementOffset / 2, 2) - Mathf.Pow(currentPosition.x, 2)) / (SideHoverMovementOffset / 2 / ForwardHoverMovementOffset);
        Drone.position = currentPosition + startPosition;
    }

    void DroneShooting()
    {
        
        // The origin is shifted along world x by up to ±Player_Offset (0.02 from Start), and the
        // cast stops at 100 units. Effects and the bullet spawn only when the ray hits something.
        if (Physics.Raycast(transform.position + Vector3.right * UnityEngine.Random.Range(-Player_Offset, Player_Offset), transform.forward * 200, out hit, 100))
        {
            GameObject MuzzleFire_Clone = Instantiate(Muzzle_Effect, Bullet_Pos1.transform.position, Quaternion.identity);
            MuzzleFire_Clone.transform.parent = Bullet_Pos1.transform;
            MuzzleFire_Clone.transform.localPosition = Vector3.zero;
            MuzzleFire_Clone.transform.localRotation = Quaternion.identity;

            GameObject MuzzleFire_Clone1 = Instantiate(Muzzle_Effect, Bullet_Pos2.transform.position, Quaternion.identity);
            MuzzleFire_Clone1.transform.parent = Bullet_Pos2.transform;
            MuzzleFire_Clone1.transform.localPosition = Vector3.zero;
            MuzzleFire_Clone1.transform.localRotation = Quaternion.identity;

            GameObject bullet = Instantiate(Bullet, Bullet_Pos2.transform.position, Bullet.transform.localRotation);
            bullet.transform.parent = Bullet_Pos2.transform;
            bullet.transform.localPosition = Vector3.zero;

            Debug.DrawRay(transform.position + Vector3.right * UnityEngine.Random.Range(-Player_Offset, Player_Offset), transform.forward * 100 , Color.red);


            // Damage applies only when the hit object is tagged Player and that player still has
            // health.
            if (hit.transform.tag == "Player" && PlayerManager.myScript.PlayerHealth > 0)
            {
                Debug.Log("----DRONEEE Shooting Player");

                int[] Damages = { 10, 15, 20 };
                // The upper bound of the int Range is left out, so DamageIndex is 0 or 1 and the
                // damage is 10 or 15.
                int DamageIndex = UnityEngine.Random.Range(0, Damages.Length - 1);
                PlayerManager.myScript.PlayerDamage(Damages[DamageIndex]);
                
            }
        }
    }
    void TiltDrone()
    {
        // Odd calls tilt left and even calls tilt right, and the reset keeps cnt at 0 or 1.
        cnt++;
        if (cnt%2 ==0)
        {
            DroneTiltRight(5);
            cnt = 0;
        }
        else
        {
            DroneTiltLeft(5);
        }
    }

    void DroneFly()
    {
        Dist = Vector3.Distance(PlayerPos.position, transform.position);

        if (mfTime >= 1 || Dist <= OffsetDistance)
        {
            if(IsDroneShooting)
            {
                // The int overload of Random.Range(1, 2) always returns 1, so shots repeat every
                // second after a one-second delay.
                InvokeRepeating("DroneShooting", 1f, UnityEngine.Random.Range(1, 2));
                InvokeRepeating("DroneFlywhenShoot", 0.1f, 0.1f);                
                // Clearing the flag stops the shooting invokes from being scheduled a second time.
                // The rest of this call still runs once more after CancelInvoke.
                IsDroneShooting = false;
                CancelInvoke("DroneFly");
            }
        }

        mvEndPos = PlayerPos.position;
        // Each call adds Dronespeed plus the small branch step. For example, with Dronespeed 0.004
        // a call adds about 0.005, so mfTime reaches 1 after about 200 calls, which is about 5
        // seconds.
        mfTime += Dronespeed;
       

        if(mfTime <=1)
        {
            Drone.position = LinearMove(mvStartPos, mvEndPos, mfTime);


            mvTempPos = Drone.position;

            // The tilt direction alternates for each 0.1 of mfTime. On shared boundaries the first
            // matching branch wins, and past 0.7 there is no tilt.
            if (mfTime <= 0.1f)
            {
                mfTime += 0.001f;
                DroneTiltRight(10);
            }

            else if (mfTime >= 0.1f && mfTime <= 0.2f)
            {
                mfTime += 0.001f;
                DroneTiltLeft(20);
            }

            else if (mfTime >= 0.2f && mfTime <= 0.3f)
            {
                mfTime += 0.001f;
                DroneTiltRight(20);
            }

            else if (mfTime >= 0.3 && mfTime <= 0.4)
            {
                mfTime += 0.0009f;
                DroneTiltLeft(20);
            }

            else if (mfTime >= 0.4 && mfTime <= 0.5)
            {
                mfTime += 0.001f;
                DroneTiltRight(20);
            }

            else if (mfTime >= 0.5 && mfTime <= 0.6)
            {
                mfTime += 0.001f;
                DroneTiltLeft(20);
            }

            else if (mfTime >= 0.6 && mfTime <= 0.7)
            {
                mfTime += 0.001f;
                DroneTiltRight(10);
            }

            else
            {
                mfTime += 0.001f;
            }

            

            // Curve 1 drives the y offset and curve 0 the x offset, each scaled by 5 units.
            // mfCurvetime1 advances 0.001 per call regardless of Dronespeed. mvTempPos is reset
            // from the lerp each call, so the offsets do not pile up.
            mvTempPos.y = mvTempPos.y + 5f * mAnimationCurves[1].Evaluate(mfCurvetime1);
            mvTempPos.x = mvTempPos.x + 5f* mAnimationCurves[0].Evaluate(mfCurvetime1);

           
            mfCurvetime1 += 0.001f;
            Drone.position = mvTempPos;

        }
        }


}
