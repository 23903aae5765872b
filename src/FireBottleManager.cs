/*
 * Throws a fire bottle along an arc toward the point the main camera looks at. FireBottleActivate
 * spawns the bottle held under FireBottleParent. Then 0.6 seconds later CheckFireBottleDestination
 * detaches it, picks Target by raycast and starts SimulateProjectile, which moves it each frame
 * and calls its FireBottleExposion when the flight time runs out. The clone, its transform and
 * Target are fields shared by these steps, so each step works on the bottle from the latest
 * activation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FireBottleManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to the last instance awakened.
    /// </summary>
    public static FireBottleManager myScript;
    [Space(10)]
    public bool Is_FireBottleReady;
    public GameObject FireBottleObj;
    public GameObject FireBottlePos;
    public GameObject FireBottleParent;
    public GameObject CloneFireBottleObj;
    [Space(10)]
    [HideInInspector] public GameObject TargetObj;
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

    public void FireBottleActivate()
    {
        Is_FireBottleReady = false;
        CloneFireBottleObj = Instantiate(FireBottleObj, FireBottlePos.transform.position, Quaternion.identity);
        CloneFireBottleObj.transform.parent = FireBottleParent.transform;
        CloneFireBottleObj.transform.localPosition = new Vector3(0f, 0f, 0f);
        CloneFireBottleObj.transform.localRotation = Quaternion.identity;

        // The method is looked up by name at run time, so renaming CheckFireBottleDestination
        // would stop the throw without a compile error.
        Invoke("CheckFireBottleDestination", 0.6f);
    }

    public void CheckFireBottleDestination()
    {
        CloneFireBottleObj.transform.parent = null;
        CloneFireBottleObj.transform.rotation = Quaternion.identity;
        myTransform = CloneFireBottleObj.transform;
        RaycastHit hit;
        hit = new RaycastHit();
        Debug.DrawRay(Camera.main.transform.position, Camera.main.transform.forward * 100, Color.red); // to debug
        // Only a hit within 100 units changes Target; on a miss the bottle flies toward the
        // previous Target, or the world origin if none was ever set.
        if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward * 100, out hit, 100))
        {
            Target = hit.point;
        }
        CloneFireBottleObj.GetComponent<TrailRenderer>().time = 1.5f;
        StartCoroutine(SimulateProjectile());
    }

    IEnumerator SimulateProjectile()
    {
        yield return new WaitForSeconds(0f);

        CloneFireBottleObj.transform.position = myTransform.position + new Vector3(0, 0.0f, 0);

        float target_Distance = Vector3.Distance(CloneFireBottleObj.transform.position, Target);
        
        if (target_Distance <= RangeValue)
        {
            DistNew = target_Distance;
        }
        else
        {
            DistNew = RangeValue;
        }
        
        // This is the squared launch speed from the range formula d = v² sin(2θ) / g, hence the
        // square roots below. With 45°, gravity 9.8 and DistNew 10 it is 98, so Vx = Vy ≈ 7.0 and
        // flightDuration ≈ 1.43 s.
        float projectile_Velocity = DistNew / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);
        float Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
        float Vy = Mathf.Sqrt(projectile_Velocity) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);
        float flightDuration = DistNew / Vx;

        // Translate below moves in local space, so the forward axis is aimed at Target first; Vx
        // moves along that axis and the Vy term along its local up.
        CloneFireBottleObj.transform.rotation = Quaternion.LookRotation(Target - CloneFireBottleObj.transform.position);

        float elapse_time = 0;

        while (elapse_time < flightDuration)
        {
            CloneFireBottleObj.transform.Translate(0, (Vy - (gravity * elapse_time)) * Time.deltaTime, Vx * Time.deltaTime);

            elapse_time += Time.deltaTime;
            // Checked after the step, so the blast fires once, on the frame the time runs out, and
            // the loop then ends.
            if (elapse_time >= flightDuration) 
            {
                CloneFireBottleObj.GetComponent<TrailRenderer>().time = 0;
                CloneFireBottleObj.GetComponent<FireBottleExposion>().Explosion_Call();
                if (Sound_Manager._instance)
                {
                    Sound_Manager._instance.Sound_Explosion.Play();
                }
            }
            yield return null;
        }
    }
}
