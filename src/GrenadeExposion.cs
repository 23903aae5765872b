/*
 * Applies a grenade blast at the object's position. Each collider inside GrenadeExp_Radius is
 * checked in turn: it gets explosion force if it has a Rigidbody, and it is damaged or set off
 * according to its tag. The tag tests are separate ifs, so one collider can match several. After
 * the loop the code spawns the particle effect, marks GrenadeManager ready to throw again and
 * schedules the effect and the grenade for removal.
 */
using UnityEngine;

public class GrenadeExposion : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to the last instance awakened.
    /// </summary>
    public static GrenadeExposion myScript;
    [Space(10)]
    public float GrenadeExp_Radius;
    public float GrenadeExp_Effect;
    public float GrenadeExp_Lift;
    public float GrenadeExp_Delay;
    public GameObject GrenadeExpParticle;
    [Space(10)]
    public float DistanceFromPlayer;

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

    void OnEnable()
    {
        
    }

    public void Explosion_Call()
    {
        // Colliders are handled one by one, so an object with several colliders in range is hit
        // once per collider.
        Collider[] colliders = Physics.OverlapSphere(transform.position, GrenadeExp_Radius);

        foreach(Collider near in colliders)
        {
            if (near.GetComponent<Rigidbody>())
            {
                near.GetComponent<Rigidbody>().AddExplosionForce(GrenadeExp_Effect, transform.position, GrenadeExp_Radius, GrenadeExp_Lift);
                print("This is Grenade Explosion");
            }

            // Contains matches any tag that holds this text, not just an exact tag; the
            // EnemyStatus is looked up on the object or its parents.
            if (near.transform.tag.Contains("Enemy"))
            {
                // Random.Range with int bounds excludes the maximum, so the index is 0 or 1 and
                // the damage is 80 or 100 with equal odds.
                int[] myDamages = { 80, 100 };
                int myRandomNumber = Random.Range(0, myDamages.Length);

                near.transform.GetComponentInParent<EnemyStatus>().ApplyDamage(myDamages[myRandomNumber], 0);
            }

            // Barrels and land mines are set off by calling their own Explosion_Call.
            if (near.transform.tag.Contains("Barrel_Exp"))
            {
                near.transform.GetComponent<BarrelManager>().Explosion_Call();
            }
            if (near.transform.tag.Contains("LandMine_Exp"))
            {
                near.transform.GetComponent<LandMineManager>().Explosion_Call();
            }
            if (near.transform.tag == "Player")
            {
                DistanceFromPlayer = Vector3.Distance(this.gameObject.transform.position, near.transform.position);
                print("Player Got Effect");
                // Damage falls off linearly with distance: radius 5 at distance 2 gives (5 - 2) *
                // 10 = 30. At or beyond the radius, Mathf.Max keeps it at 0, and the int cast
                // drops any fraction.
                PlayerManager.myScript.PlayerDamage((int)Mathf.Max(0, (GrenadeExp_Radius - DistanceFromPlayer) * 10));
            }

            // Only a HitBox whose script still has health above 0 takes the fixed 50 damage.
            if (near.transform.tag == "HitBox" && near.transform.GetComponent<TacticalAI.HitBox>().myScript.health > 0)
            {
                near.transform.GetComponent<TacticalAI.HitBox>().myScript.Damage(50f, false);
            }

            // The object's own PanzerManager is checked first, and the first one found in its
            // parents only without one. A component on the object itself is also found by
            // GetComponentInParent, so asking both would damage a tank hit on its root collider twice.
            if (near.transform.tag == "Panzer")
            {
                if (near.transform.GetComponent<PanzerManager>() != null && near.transform.GetComponent<PanzerManager>().Panzer_Health > 0)
                {
                    // Tanks, like trucks below, take 20 or 30, picked the same way as enemy
                    // damage, and the health bar is refreshed after the hit.
                    int[] myDamages = { 20, 30 };
                    int myRandomNumber = Random.Range(0, myDamages.Length);

                    near.transform.GetComponent<PanzerManager>().ApplyDamage(myDamages[myRandomNumber]);

                    EnemyHealthBar.myScript.ShowBarPercentage(near.transform.GetComponent<PanzerManager>().Panzer_Health / 100);
                }

                else if (near.transform.GetComponentInParent<PanzerManager>() != null && near.transform.GetComponentInParent<PanzerManager>().Panzer_Health > 0)
                {
                    int[] myDamages = { 20, 30 };
                    int myRandomNumber = Random.Range(0, myDamages.Length);

                    near.transform.GetComponentInParent<PanzerManager>().ApplyDamage(myDamages[myRandomNumber]);

                    EnemyHealthBar.myScript.ShowBarPercentage(near.transform.GetComponentInParent<PanzerManager>().Panzer_Health / 100);
                }
            }

            if (near.transform.tag == "GunTruck_Ammo")
            {
                // As for tanks, the parents are asked only when the object holds no
                // VehicleAmmoManager of its own, so a truck is damaged once per collider.
                if (near.transform.GetComponent<VehicleAmmoManager>() != null && near.transform.GetComponent<VehicleAmmoManager>().Vehicle_Health > 0)
                {
                    int[] myDamages = { 20, 30 };
                    int myRandomNumber = Random.Range(0, myDamages.Length);

                    near.transform.GetComponent<VehicleAmmoManager>().ApplyDamage(myDamages[myRandomNumber]);

                    EnemyHealthBar.myScript.ShowBarPercentage(near.transform.GetComponent<VehicleAmmoManager>().Vehicle_Health / 100);
                }

                else if (near.transform.GetComponentInParent<VehicleAmmoManager>() != null && near.transform.GetComponentInParent<VehicleAmmoManager>().Vehicle_Health > 0)
                {
                    int[] myDamages = { 20, 30 };
                    int myRandomNumber = Random.Range(0, myDamages.Length);

                    near.transform.GetComponentInParent<VehicleAmmoManager>().ApplyDamage(myDamages[myRandomNumber]);

                    EnemyHealthBar.myScript.ShowBarPercentage(near.transform.GetComponentInParent<VehicleAmmoManager>().Vehicle_Health / 100);
                }
            }
        }

        GameObject Cloned_GrenadeExp = Instantiate(GrenadeExpParticle, transform.position, Quaternion.identity);
        // Throwing is re-enabled as soon as the blast is applied, before the grenade object is
        // removed.
        GrenadeManager.myScript.Is_GrenadeReady = true;
        // Delayed Destroy removes the effect five seconds and the grenade one second after this
        // call.
        Destroy(Cloned_GrenadeExp, 5f);
        Destroy(gameObject, 1f);
    }
}
