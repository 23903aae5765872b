/*
 * After each enable, checks its particle system every half second. Once neither the system nor its
 * children are alive, it destroys the object unless OnlyDeactivate is set.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class WFX_AutoDestructShuriken : MonoBehaviour
{
    public bool OnlyDeactivate;
    
    void OnEnable()
    {
        StartCoroutine("CheckIfAlive");
    }
    IEnumerator CheckIfAlive ()
    {
        while(true) {
        yield return new WaitForSeconds(0.5f);
        if(!GetComponent<ParticleSystem>().IsAlive(true))
        {
            if(OnlyDeactivate)
            {
            }
            else
                GameObject.Destroy(this.gameObject);
            // Ends the polling after the first check that finds the system dead.
            break;
        }
        }
    }
   
}
