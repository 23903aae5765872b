/*
 * Turns its GameObject off Timedelay seconds (0.15 by default) after each enable.
 */
using UnityEngine;

public class Disableit : MonoBehaviour
{

    public float       Timedelay=0.15f;

    void OnEnable()
    {
    
	
	Invoke("Disableobjnow",Timedelay);
    }

    void Disableobjnow()
    {
         
       gameObject.SetActive(false);
	
    }
}
