/*
 * Blows up a barrel, affecting every collider within BarrelExp_Radius. The player takes damage
 * that falls off with distance, and enemies take a random amount. Nearby barrels and land mines
 * are set off in a chain, and rigidbodies are thrown outward. Pressing T triggers the blast
 * directly.
 */
using UnityEngine;

public class BarrelManager : MonoBehaviour {

    public static BarrelManager myScript;

    public float BarrelExp_Radius;
    public float BarrelExp_Effect;
    public float BarrelExp_Lift;
    public GameObject BarrelExpParticle;

    public float Barrel_Health;

    public float DistanceFromPlayer;

    // Use this for initialization
    void Awake () {
        myScript = this;
    }

    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.T)) {
            Explosion_Call();
        }
    }

    public void Explosion_Call()
    {
        // A barrel retagged "None" no longer matches "Barrel_Exp", so a neighbour set off by this
        // blast won't call back into it.
        gameObject.tag = "None";
        Collider[] colliders = Physics.OverlapSphere(transform.position, BarrelExp_Radius);

        foreach (Collider col in colliders)
        {
            if (col.transform.tag == "Player")
            {
                DistanceFromPlayer = Vector3.Distance(gameObject.transform.position, col.transform.position);
                print("Player Got Effect");
                // Damage is (radius minus distance) times 10, floored at 0: with radius 8 and the
                // player 3 units away, that gives 50.
                PlayerManager.myScript.PlayerDamage((int)Mathf.Max(0, (BarrelExp_Radius - DistanceFromPlayer) * 10));
            }

            if (col.transform.tag.Contains("Enemy") ) {
                int[] DamageArray = { 30, 50 };
                // Random.Range with ints excludes the upper bound, so the index is 0 or 1, which
                // gives 30 or 50 damage.
                int randomValue = Random.Range(0, DamageArray.Length);

                col.transform.GetComponentInParent<EnemyStatus>().ApplyDamage(DamageArray[randomValue], 0);
            }

            if (col.transform.tag.Contains("Barrel_Exp"))
            {
                col.transform.GetComponent<BarrelManager>().Explosion_Call();
            }

            if (col.transform.tag.Contains("LandMine_Exp"))
            {
                col.transform.GetComponent<LandMineManager>().Explosion_Call();
            }

            if (col.GetComponent<Rigidbody>())
            {
                // The push uses the barrel's centre and radius, with BarrelExp_Lift adding upward
                // force.
                col.GetComponent<Rigidbody>().AddExplosionForce(BarrelExp_Effect, transform.position, BarrelExp_Radius, BarrelExp_Lift);
                print("This is LandMine Explosion");
            }
            
            // Hit boxes already at zero health are skipped, so a dead target is not damaged again.
            if (col.transform.tag.Contains("HitBox") && col.transform.GetComponent<TacticalAI.HitBox>().myScript.health > 0)
            {
                col.transform.GetComponent<TacticalAI.HitBox>().myScript.Damage(100, false);
            }

            Destroy(gameObject);
        }

        GameObject BarrelParticle = Instantiate(BarrelExpParticle, transform.position, Quaternion.identity);
        // The particle object is cleaned up after 5 seconds.
        Destroy(BarrelParticle, 5);
    }
}
