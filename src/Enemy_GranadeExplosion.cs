/*
 * Carries out the blast when Enemy_GranedeManager calls Explosion_Call at the end of a thrown
 * clone's flight. The blast pushes rigidbodies, damages the player by distance, and sets off
 * barrels and land mines in the radius. It then spawns the matching particle, marks the thrower
 * ready again and destroys the clone. Start finds the thrower's components through the clone's
 * parents, and that lookup works because the clone stays parented for 0.6 s after it is created.
 */
using UnityEngine;

public class Enemy_GranadeExplosion : MonoBehaviour {

    public static Enemy_GranadeExplosion myScript;

    public float GrenadeExp_Radius;
    public float GrenadeExp_Effect;
    public float GrenadeExp_Lift;
    public float GrenadeExp_Delay;
    public float DistanceFromPlayer;

    public GameObject GrenadeExpParticle;
    public GameObject PetrolBombExpPartice;

    private Enemy_GranedeManager EnemyG_Script;
    private EnemyStatus EnemyStatus_Script;

    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        EnemyG_Script = GetComponentInParent<Enemy_GranedeManager>();

        EnemyStatus_Script = GetComponentInParent<EnemyStatus>();
    }

    void Update()
    {
    }


    void OnEnable()
    {
    }

    public void Explosion_Call()
    {
        // OverlapSphere returns one entry per collider, so an object with several colliders in
        // range is pushed, damaged or triggered once for each of them.
        Collider[] objectCalled = Physics.OverlapSphere(transform.position, GrenadeExp_Radius);

        foreach (Collider hit in objectCalled)
        {
            if (hit.GetComponent<Rigidbody>())
            {
                hit.GetComponent<Rigidbody>().AddExplosionForce(GrenadeExp_Effect, transform.position, GrenadeExp_Radius, GrenadeExp_Lift);
                print("This is Grenade Explosion");
            }

            if (hit.GetComponent<Collider>())
            {
                if (hit.transform.tag == "Player")
                {
                    DistanceFromPlayer = Vector3.Distance(this.gameObject.transform.position, hit.transform.position);
                    print("Player Got Effect");

                    // Damage drops linearly with distance, 10 per unit inside the radius: radius 5
                    // at distance 2 gives (5-2)*10 = 30. A collider can reach into the sphere while
                    // its object's centre lies outside, so the value is kept from going negative.
                    PlayerManager.myScript.PlayerDamage((int)Mathf.Max(0, (GrenadeExp_Radius - DistanceFromPlayer) * 10));
                }
            }

            if (hit.transform.tag.Contains("Barrel_Exp"))
            {
                hit.transform.GetComponent<BarrelManager>().Explosion_Call();
            }
            if (hit.transform.tag.Contains("LandMine_Exp"))
            {
                hit.transform.GetComponent<LandMineManager>().Explosion_Call();
            }
        }

        // With_Grenade wins when both flags are set. With neither flag set, no particle spawns and
        // the clone is not destroyed here.
        if (EnemyStatus_Script.With_Grenade)
        {
            GameObject GrenadeExp = Instantiate(GrenadeExpParticle, transform.position, Quaternion.identity);

            EnemyG_Script.Is_GrenadeReady = true;

            Destroy(GrenadeExp, 5f);
            Destroy(this.gameObject, 0.2f);
        }
        else if(EnemyStatus_Script.With_PetrolBomb)
        {
            GameObject GrenadeExp = Instantiate(PetrolBombExpPartice, transform.position, Quaternion.identity);

            EnemyG_Script.Is_PetrolBombReady = true;

            Destroy(GrenadeExp, 8f);
            Destroy(this.gameObject, 0.2f);
        }
    }
}
