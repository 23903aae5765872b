/*
 * Flies an aircraft at the object tagged Player across the horizontal plane, then sends it on a
 * straight run to TargetPoint. After a one second pause it jumps back to SpawnPoints and starts
 * the approach again. Control passes between two repeating invokes, GotoTarget and
 * GotoTargetOffset, and the GotoBase coroutine, and each stage cancels the one before it. DropBomb
 * repeats on its own timer. Damage that takes Plane_Health to zero triggers CrashLand, which stops
 * every loop and hands the plane to physics.
 */
using UnityEngine;
using System.Collections;

public class AircraftTest : MonoBehaviour {

    public static AircraftTest myScript;
    public Transform SpawnPoints;
    public GameObject TargetPoint;
    public GameObject Bomb;
    public GameObject CrashParticle;
    public GameObject ExplosionPrefab;
    public GameObject Player;

    GameObject CrashEffect;
    public float Plane_Health;
    public float Bomb_Delay;
    public float Aircraft_Speed;
    float Distance;
    float RotationY;
    float timeToComplete;
    Vector3 Aircraft_Direction;
    Vector3 Offset_Direction;
    Vector3 Crash_Direction;

    public float Start_Delay;

    // Use this for initialization
    void Awake()
    {
        // Each instance writes itself here, so with several aircraft the static field holds
        // whichever woke last.
        myScript = this;
    }

    void Start () {
        InvokeRepeating("GotoTarget", Start_Delay, 0.01f);
        // Bombing is attempted every Bomb_Delay seconds until CrashLand cancels it, and DropBomb
        // decides whether the player is close enough.
        InvokeRepeating("DropBomb", Bomb_Delay, Bomb_Delay);
        Player = GameObject.FindGameObjectWithTag("Player");
    }

    void GotoTarget() {
        // The direction is not normalized, so speed grows with distance: 50 units away, with
        // Aircraft_Speed 0.1 and a deltaTime of 0.02, the step along that axis is 0.1 units per
        // call.
        Aircraft_Direction = Player.transform.position - transform.position;
        // Resetting rotation each call means transform.forward is world +Z below unless LookAt ran
        // in this same call.
        transform.localRotation = Quaternion.identity;
        transform.Translate(Aircraft_Direction.x * Aircraft_Speed * Time.deltaTime, 0, Aircraft_Direction.z * Aircraft_Speed * Time.deltaTime, Space.World);

        Vector2 A = new Vector2(Player.transform.position.x, Player.transform.position.z);
        Vector2 B = new Vector2(transform.position.x, transform.position.z);

        Distance = Vector2.Distance(A, B);
        Debug.Log(Distance);

        if (Distance % 5 <= 0.2f)
        {
            // Aims at a point 10 units above the player; this runs only when Distance lies within
            // 0.2 above a multiple of 5, such as 15.1.
            transform.LookAt(Player.transform.position + Vector3.up * 10);
        }

        // A negative dot product means the player is behind the plane's facing; otherwise the
        // handoff waits until the plane is within 20 units.
        if (Vector3.Dot(Aircraft_Direction, transform.forward) > 0)
        {
            if(Distance <= 20)
            {
                Offset_Direction = (Player.transform.position + Vector3.back * 2) - transform.position;
                InvokeRepeating("GotoTargetOffset", 0.01f, 0.01f);
                // Starting GotoTargetOffset and cancelling GotoTarget here keeps just one movement
                // loop running.
                CancelInvoke("GotoTarget");
            }
        } else {
            Offset_Direction = (Player.transform.position + Vector3.back * 2) - transform.position;
            InvokeRepeating("GotoTargetOffset", 0.01f, 0.01f);
            CancelInvoke("GotoTarget");
        }
    }

    /// <summary>
    /// With 40 health, 50 damage leaves -10 and crashes the plane; once health is at or below zero,
    /// each later hit sets it to 0 and calls CrashLand again.
    /// </summary>
    public void ApplyDamage(int DamageValue) {
        if (Plane_Health > 0)
        {
            Plane_Health -= DamageValue;
            if (Plane_Health <= 0)
            {
                CrashLand();
            }
        } else {
            Plane_Health = 0;
            CrashLand();
        }
    }

    void GotoTargetOffset()
    {
        // Here Aircraft_Speed is the largest step per call and is not scaled by deltaTime, unlike
        // in GotoTarget.
        transform.position = Vector3.MoveTowards(transform.position, TargetPoint.transform.position, Aircraft_Speed);

        // Arriving within 1 unit, measured in local positions, ends the run and starts the return.
        if (Vector3.Distance(transform.localPosition, TargetPoint.transform.localPosition) <= 1)
        {

            StartCoroutine("GotoBase");
            CancelInvoke("GotoTargetOffset");

        }
    }

    IEnumerator GotoBase() {
        yield return new WaitForSeconds(1.0f);

        transform.position = SpawnPoints.position;
        transform.localRotation = Quaternion.identity;

        CancelInvoke("GotoTargetOffset");
        // The next approach starts from the spawn point with the rotation already reset.
        InvokeRepeating("GotoTarget", 0.01f, 0.01f);

        StopCoroutine("GotoBase");
    }

    void DropBomb() {
        Vector2 A = new Vector2(Player.transform.position.x, Player.transform.position.z);
        Vector2 B = new Vector2(transform.position.x, transform.position.z);

        Distance = Vector2.Distance(A, B);
        // Bombs fall only within 40 horizontal units and spawn 2 units under the plane.
        if (Distance <= 40) {
            Instantiate(Bomb, new Vector3(transform.position.x, transform.position.y-2, transform.position.z), Quaternion.identity);
        }
    }

    void CrashLand() { 
        CrashEffect = Instantiate(CrashParticle, transform.position, Quaternion.identity);
        // Parenting the effect makes it follow the falling plane.
        CrashEffect.transform.parent = gameObject.transform;

        // The added Rigidbody hands motion to physics, with an impulse spin and a small forward
        // push.
        transform.gameObject.AddComponent<Rigidbody>();
        transform.gameObject.GetComponent<Rigidbody>().AddTorque(1, 1, 0, ForceMode.Impulse);
        transform.gameObject.GetComponent<Rigidbody>().AddForce(0, 0, 1, ForceMode.Impulse);
        
        // Every scripted loop is stopped before the level check so that none of them moves the
        // falling plane.
        CancelInvoke("DropBomb");
        CancelInvoke("GotoTarget");
        StopCoroutine("GotoBase");
        CancelInvoke("GotoTargetOffset");
        GameManager.myScript.scr_LevelInfo.Check_LevelTargets();

        Destroy(gameObject, 5);
    }

    void OnCollisionEnter(Collision collision)
    {
        // The explosion sits at the first contact point, turned so its up axis matches the surface
        // normal.
        ContactPoint contact = collision.contacts[0];
        Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
        Vector3 position = contact.point;

        Instantiate(ExplosionPrefab, position, rotation);
        Destroy(gameObject);
    }

    void CrashExplode() {
        // The effect is left unparented, and the plane is removed after 5 seconds.
        Instantiate(CrashParticle, transform.position, Quaternion.identity);
        
        Destroy(gameObject, 5);
    }
}
