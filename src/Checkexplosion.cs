/*
 * Each time the object is enabled, CheckPlayer is scheduled to run 0.01 seconds later.
 */
using UnityEngine;
using TacticalAI;

public class Checkexplosion : MonoBehaviour
{
    void OnEnable()
    {
        Invoke("CheckPlayer", 0.01f);
    }

    void CheckPlayer()
    {
   
    }

    float dist;

}
