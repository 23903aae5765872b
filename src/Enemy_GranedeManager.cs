/*
 * Throws an enemy's grenade or petrol bomb at the player along a simulated arc.
 * Enemy_GrenadeActivate creates a clone held at the parent object and clears the matching ready
 * flag. 0.6 s later a CheckDestFor method detaches the clone and starts a coroutine that moves it
 * each frame. The launch speeds come from the firing angle, gravity, and the distance to the
 * player capped at RangeValue. When the flight time runs out, the coroutine calls the clone's
 * Explosion_Call, which sets the ready flag again.
 */
using UnityEngine;
using System.Collections;

public class Enemy_GranedeManager : MonoBehaviour 
{
    public bool Is_GrenadeReady;
    public bool Is_PetrolBombReady;

    public GameObject GrenadeObj;
    public GameObject PetrolBombObj;

    public GameObject GrenadePos;
    public GameObject PetrolBombPos;

    public GameObject GrenadeParent;
    public GameObject PetrolBombParent;

    [HideInInspector]
    public GameObject CloneGrenadeObj;
    [HideInInspector]
    public GameObject ClonePetrolBombObj;

    public GameObject Target;
    private Transform myTransform_G;
    private Transform myTransform_P;

    public float RangeValue;

    public float firingAngle = 45.0f;
    public float gravity = 9.8f;

    private EnemyShooting EnemyShooting_Script;
    private EnemyStatus EnemyStatus_Script;

    private float DistNew; 

	// Use this for initialization
	void Start () 
    {
        Is_GrenadeReady = true;
        Is_PetrolBombReady = true;

        EnemyStatus_Script = GetComponent<EnemyStatus>();

        EnemyShooting_Script = GetComponent<EnemyShooting>();

        Target = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// Each projectile type has only one clone field. A second throw within 0.6 s replaces the
    /// clone, and both scheduled releases then act on the newer one.
    /// </summary>
    public void Enemy_GrenadeActivate()
    {
        if (EnemyStatus_Script.With_Grenade)
        {
            Is_GrenadeReady = false;

            CloneGrenadeObj = Instantiate(GrenadeObj, GrenadePos.transform.position, Quaternion.identity);
            CloneGrenadeObj.transform.parent = GrenadeParent.transform;

            // Zeroing the local pose snaps the clone to GrenadeParent's origin, so the instantiate
            // position no longer matters.
            CloneGrenadeObj.transform.localPosition = Vector3.zero;
            CloneGrenadeObj.transform.localRotation = Quaternion.identity;

            Invoke("CheckDestFor_Grenade", 0.6f);
        }
        else if(EnemyStatus_Script.With_PetrolBomb)
        {
             Is_PetrolBombReady = false;

             ClonePetrolBombObj = Instantiate(PetrolBombObj, GrenadePos.transform.position, Quaternion.identity);
             ClonePetrolBombObj.transform.parent = PetrolBombParent.transform;

             ClonePetrolBombObj.transform.localPosition = Vector3.zero;
             ClonePetrolBombObj.transform.localRotation = Quaternion.identity;

             Invoke("CheckDestFor_PetrolBomb", 0.6f);
        }
    }

    public void CheckDestFor_Grenade()
    {
        CloneGrenadeObj.transform.parent = null;
        CloneGrenadeObj.transform.rotation = Quaternion.identity;

        myTransform_G = CloneGrenadeObj.transform;

        CloneGrenadeObj.GetComponent<TrailRenderer>().time = 1.5f;

        StartCoroutine(SimulateProjectile_Grenade());
    }

    public void CheckDestFor_PetrolBomb()
    {
        ClonePetrolBombObj.transform.parent = null;
        ClonePetrolBombObj.transform.rotation = Quaternion.identity;

        myTransform_P = ClonePetrolBombObj.transform;

        ClonePetrolBombObj.GetComponent<TrailRenderer>().time = 1.5f;

        StartCoroutine(SimulateProjectile_PetroleBomb());
    }

    IEnumerator SimulateProjectile_Grenade()
    {
        yield return new WaitForSeconds(0f);
        // myTransform_G is the clone's own transform, so this assignment leaves the position
        // unchanged.
        CloneGrenadeObj.transform.position = myTransform_G.position + new Vector3(0, 0.0f, 0);
        float target_Distance = Vector3.Distance(CloneGrenadeObj.transform.position, Target.transform.position);
        if (target_Distance <= RangeValue)
        {
            DistNew = target_Distance;
        }
        else
        {
            DistNew = RangeValue;
        }
        // From the range formula R = v²·sin(2θ)/g, this value is v², not v, which is why square
        // roots are taken below. θ must lie strictly between 0° and 90° so that sin(2θ) is not
        // zero. Example: θ 45°, g 9.8 and DistNew 10 give v² 98, Vx and Vy about 7.0, and a flight
        // of about 1.43 s.
        float projectile_Velocity = DistNew / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);
        float Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
        float Vy = Mathf.Sqrt(projectile_Velocity) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);
        // DistNew / Vx equals 2·Vy / g, the time for the rise to turn into an equal fall. The
        // clone therefore returns near launch height after covering DistNew. If the player stands
        // at the clone's position, Vx is 0, this value is NaN and the loop never runs.
        float flightDuration = DistNew / Vx;
        // Facing the player points the clone's local forward axis at them. The self-space
        // Translate below moves the clone along that axis at Vx.
        CloneGrenadeObj.transform.rotation = Quaternion.LookRotation(Target.transform.position - CloneGrenadeObj.transform.position);
        float elapse_time = 0;
        while (elapse_time < flightDuration && CloneGrenadeObj != null)
        {
            // The loop condition ends the flight when the clone is destroyed mid-flight, since its
            // flight time would no longer advance.
            if (CloneGrenadeObj != null)
            {
                // The vertical speed Vy − g·t is applied once per frame, so the path follows the
                // frame timing rather than an exact parabola.
                CloneGrenadeObj.transform.Translate(0, (Vy - (gravity * elapse_time)) * Time.deltaTime, Vx * Time.deltaTime);
                elapse_time += Time.deltaTime;

                if (elapse_time >= flightDuration)
                {
                    // The trail is cleared before Explosion_Call, which destroys the clone 0.2 s
                    // later.
                    CloneGrenadeObj.GetComponent<TrailRenderer>().time = 0f;
                    CloneGrenadeObj.GetComponent<Enemy_GranadeExplosion>().Explosion_Call();
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Runs the same flight as the grenade, using the petrol bomb clone and myTransform_P.
    /// </summary>
    IEnumerator SimulateProjectile_PetroleBomb()
    {
        yield return new WaitForSeconds(0f);
        ClonePetrolBombObj.transform.position = myTransform_P.position + new Vector3(0, 0.0f, 0);
        float target_Distance = Vector3.Distance(ClonePetrolBombObj.transform.position, Target.transform.position);
        if (target_Distance <= RangeValue)
        {
            DistNew = target_Distance;
        }
        else
        {
            DistNew = RangeValue;
        }
        float projectile_Velocity = DistNew / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);
        float Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
        float Vy = Mathf.Sqrt(projectile_Velocity) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);
        float flightDuration = DistNew / Vx;
        ClonePetrolBombObj.transform.rotation = Quaternion.LookRotation(Target.transform.position - ClonePetrolBombObj.transform.position);
        float elapse_time = 0;
        while (elapse_time < flightDuration && ClonePetrolBombObj != null)
        {
            if (ClonePetrolBombObj != null)
            {
                ClonePetrolBombObj.transform.Translate(0, (Vy - (gravity * elapse_time)) * Time.deltaTime, Vx * Time.deltaTime);
                elapse_time += Time.deltaTime;

                if (elapse_time >= flightDuration)
                {
                    ClonePetrolBombObj.GetComponent<TrailRenderer>().time = 0f;
                    ClonePetrolBombObj.GetComponent<Enemy_GranadeExplosion>().Explosion_Call();
                }
            }
            yield return null;
        }
    }

}
