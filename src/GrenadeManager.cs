/*
 * Throws a grenade along an arc: GrenadeActivate clears Is_GrenadeReady and spawns the grenade
 * held under GrenadeParent. CheckGrenadeDestination runs 0.6 seconds later to release it and
 * choose Target from the main camera's ray. SimulateProjectile then flies it on an arc limited to
 * RangeValue before calling GrenadeExposion.Explosion_Call, which sets Is_GrenadeReady back to
 * true once the blast is applied.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GrenadeManager : MonoBehaviour
{
    public static GrenadeManager myScript;
    [Space(10)]
    public bool Is_GrenadeReady;
    public GameObject GrenadeObj;
    public GameObject GrenadePos;
    public GameObject GrenadeParent;
    [HideInInspector] public GameObject CloneGrenadeObj;
    [Space(10)]
    public GameObject TargetObj;
    public Vector3 Target;
    Transform myTransform;

    public float firingAngle = 45.0f;
    public float gravity = 9.8f;
    [Space(10)]
    public float RangeValue;
    private float DistNew;

    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void GrenadeActivate()
    {
        Is_GrenadeReady = false;
        CloneGrenadeObj = Instantiate(GrenadeObj, GrenadePos.transform.position, Quaternion.identity);
        CloneGrenadeObj.transform.parent = GrenadeParent.transform;
        // Zeroing the local pose puts the grenade exactly on GrenadeParent, wherever GrenadePos
        // placed it at spawn.
        CloneGrenadeObj.transform.localPosition = new Vector3(0f, 0f, 0f);
        CloneGrenadeObj.transform.localRotation = Quaternion.identity;

        Invoke("CheckGrenadeDestination", 0.6f);
    }

    public void CheckGrenadeDestination()
    {
        // Detached so the parent no longer moves it during flight, and the rotation is reset
        // before the coroutine aims it.
        CloneGrenadeObj.transform.parent = null;
        CloneGrenadeObj.transform.rotation = Quaternion.identity;
        myTransform = CloneGrenadeObj.transform;
        RaycastHit hit;
        hit = new RaycastHit();
        Debug.DrawRay(Camera.main.transform.position, Camera.main.transform.forward * 100, Color.red); // to debug
        if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward * 100 , out hit, 100))
        {
            Target = hit.point;
        }
        CloneGrenadeObj.GetComponent<TrailRenderer>().time = 1.5f;
        StartCoroutine(SimulateProjectile());
    }

    IEnumerator SimulateProjectile()
    {
        // A zero wait still yields, so the flight starts on a later frame.
        yield return new WaitForSeconds(0f);

        CloneGrenadeObj.transform.position = myTransform.position + new Vector3(0, 0.0f, 0);

        float target_Distance = Vector3.Distance(CloneGrenadeObj.transform.position, Target);
        
        // A target beyond RangeValue is not reached: the flight length is cut to RangeValue while
        // still aimed at Target, so the arc ends short along that line.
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
        // Time for the forward speed to cover DistNew: at 45° with DistNew 20 and gravity 9.8, Vx
        // ≈ 9.9 and the flight takes about 2.02 s.
        float flightDuration = DistNew / Vx;

        CloneGrenadeObj.transform.rotation = Quaternion.LookRotation(Target - CloneGrenadeObj.transform.position);

        float elapse_time = 0;

        while (elapse_time < flightDuration)
        {
            CloneGrenadeObj.transform.Translate(0, (Vy - (gravity * elapse_time)) * Time.deltaTime, Vx * Time.deltaTime);

            elapse_time += Time.deltaTime;
            // On the last frame the trail is cut and the blast runs; the sound plays only if a
            // Sound_Manager instance exists.
            if (elapse_time >= flightDuration) 
            {
                CloneGrenadeObj.GetComponent<TrailRenderer>().time = 0;
                CloneGrenadeObj.GetComponent<GrenadeExposion>().Explosion_Call();
                if (Sound_Manager._instance)
                {
                    Sound_Manager._instance.Sound_Explosion.Play();
                }
            }
            yield return null;
        }
    }
}
