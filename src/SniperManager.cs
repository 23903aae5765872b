/*
 * Holds a sniper-mode flag that SniperActivate and SniperDeactivate switch. SniperFire fires the
 * sniper gun's WeaponManger only when that weapon reports Is_ReadyToFire.
 */
using UnityEngine;

	public class SniperManager : MonoBehaviour {

		public static SniperManager myScript;

		public GameObject SniperGun;

		public bool Is_SniperFire;
		// Use this for initialization
		void Awake () {
			
			myScript = this;
			
		}
		void Start () {
			
		}
		
		// Update is called once per frame
		void Update () {
			
		}

	public void SniperActivate()
	{
		Is_SniperFire = true;
	}

	public void SniperDeactivate()
	{
		Is_SniperFire = false;
	}
	public void SniperFire()
	{
		if(SniperGun.GetComponent<WeaponManger>().Is_ReadyToFire)
		{
			SniperGun.GetComponent<WeaponManger>().Firing(); 

		}

	}

	public void SniperFireOut()
	{

	}




	}
