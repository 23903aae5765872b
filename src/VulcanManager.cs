/*
 * Drives a mounted vulcan gun. Activation swaps the dummy for the real gun and camera and hides
 * the other weapon buttons. Repeated VulcanFire calls spin up the barrel and fire, and a heat
 * timer forces a cooldown.
 */
using UnityEngine;
using UnityStandardAssets;
using UnityStandardAssets.Utility;

public class VulcanManager : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake for global access to the instance.
	/// </summary>
	public static VulcanManager myScript;

	//######################
	public GameObject Vulcan_Barrel;
	public GameObject Vulcan_Gun;
	public GameObject Vulcan_GunDummy;
	public GameObject Vulcan_Camera;
	public bool Is_VulcanActive;

	public float HeatTime=0;
	public float CoolDownTime=0;
	public bool Is_VulcanCanFire;
	private bool Is_VulcanFiring=false;
	//######################

	float ValueInc=0;
	int min,sec;

	void Awake()
	{
		myScript=this;
	}
	void Start()
	{
		
	}

	void Update()
	{
		// Applied every frame, so ValueInc acts as the barrel's z spin rate in degrees per second.
		Vulcan_Barrel.GetComponent<AutoMoveAndRotate>().rotateDegreesPerSecond.value=new Vector3(0,0,ValueInc);
		if(Is_VulcanFiring)
		{
			TimerFn();
		}
	}

	public void ActivateVulcan()
	{
		Vulcan_Camera.GetComponent<Camera>().enabled = true;
		Vulcan_GunDummy.gameObject.SetActive (false);

		Vulcan_Gun.gameObject.SetActive (true);
	
		PlayAreaManager.myScript.Btn_Reload.gameObject.SetActive (false);
		PlayAreaManager.myScript.Btn_FireBottle.gameObject.SetActive (false);
		PlayAreaManager.myScript.Btn_Grenade.gameObject.SetActive (false);

		Is_VulcanActive = true;
	}

	public void DeactivateVulcan()
	{
		Vulcan_Camera.GetComponent<Camera>().enabled = false;
		Vulcan_GunDummy.gameObject.SetActive (true);
		Vulcan_Gun.gameObject.SetActive (false);
		PlayAreaManager.myScript.Btn_Reload.gameObject.SetActive (true);
		PlayAreaManager.myScript.Btn_FireBottle.gameObject.SetActive (true);
		PlayAreaManager.myScript.Btn_Grenade.gameObject.SetActive (true);
		Is_VulcanActive = false;
		GunDownRotate();
	}
		
	public void VulcanFire()
	{
		if(Is_VulcanCanFire==true)
		{
			// Each call spins up by 5 until -1200, which takes 240 calls from rest; firing starts
			// on the 21st call, at -105.
			if(ValueInc>-1200)
			{
				ValueInc=ValueInc-5;
			}
			if(ValueInc<-100)
			{
				Debug.Log("---- FIRING VULCAN");
				Vulcan_Gun.GetComponent<WeaponManger>().Firing();
				Vulcan_Gun.GetComponent<Animator>().SetBool("Is_Firing",true);
				Is_VulcanFiring=true;
			}
			// Cancels a pending spin-down so held fire keeps the barrel turning.
			CancelInvoke();
		}
	}

	public void GunDownRotate()
	{
		if(ValueInc<0)
		{
			// Steps back 15 every 0.025 s; from -1200 that takes 80 steps, about 2 s.
			ValueInc=ValueInc+15;
			Invoke("GunDownRotate",0.025f);
		}
		else
		{
			ValueInc=0;
		}
		Vulcan_Gun.GetComponent<Animator>().SetBool("Is_Firing",false);
		Is_VulcanFiring=false;
	}

	public void MakeFalseVulcanFire()
	{
		Is_VulcanCanFire=false;
	}

	public void MakeTrueVulcanFire()
	{
		Is_VulcanCanFire=true;
		HeatTime=15;
	}

	public void TimerFn()
	{
		if(HeatTime>0)
		{
			HeatTime-=Time.deltaTime;
			// Rounded up, so 75.2 s shows as 1 min 16 s.
			min=Mathf.CeilToInt(HeatTime)/60;
			sec=Mathf.CeilToInt(HeatTime)%60;
			if(HeatTime<0)
			{
				MakeFalseVulcanFire();
				GunDownRotate();

				// On overheat, firing is locked until CoolDownTime passes, and then HeatTime
				// resets to 15.
				Invoke("MakeTrueVulcanFire",CoolDownTime);
			}
		}
	}
}
