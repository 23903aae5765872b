/*
 * Runs a step-by-step control tutorial: swipe to rotate, then the movement joystick, then crouch,
 * then fire. Start hides every play control and opens the first step on level 1 when ColliderObj
 * is assigned. Each Hide method clears its step's flag and calls the next Show method, which turns
 * on that step's prompt and the controls it teaches. The Is_ flags record which step is in
 * progress, and ColliderObj stays active from the swipe step until the crouch step ends.
 */
using UnityEngine;

public class HelpManager : MonoBehaviour {
	
	public static HelpManager myScript;
	
	public bool Is_HelpNeed;
	
	// Help Obj
	
	public GameObject SwipeToRotateHelpObj;
	public GameObject MoveJoyHelpObj;
	public GameObject CrouchHelpObj;
	public GameObject FireHelpObj;

	public bool Is_SwipeToRotHelp;
	public bool Is_MoveJoyStickHelp;
	public bool Is_CrocuhHelp;
	public bool Is_FireHelp;
	
	public GameObject ColliderObj;
	
	// Use this for initialization

	void Awake ()
	{
		myScript = this;
		
		// Without an assigned ColliderObj the tutorial never starts, because Start checks the same
		// field; hiding it here keeps it off outside the tutorial.
		if (ColliderObj != null)
		{
			ColliderObj.gameObject.SetActive(false);	
		}
	
	}
	
	void Start () 
	{
		if (ColliderObj != null)
		{
			// This reads LevelManager.myScript, which is set in that object's Awake. SelectedLevel is
			// set in LevelManager's Start, which may run after this one, so the level is worked out
			// here the same way.
			if ((LevelManager.myScript.Is_Test ? LevelManager.myScript.SelectedLevel : StaticVariables.mi_CurrentLevel) == 1)
			{
				Is_HelpNeed = true;
				OffAllControls();
				ShowHelp_SwipeRotate();
			}
			else
			{
				// On other levels no control is hidden and the step flags keep their inspector
				// values.
				Is_HelpNeed = false;
			}
		}
	}

	/// <summary>
	/// Hides the touch pad, both joysticks, every weapon button, reload and the scope; each Show
	/// step then turns back on only what it teaches.
	/// </summary>
	public void OffAllControls ()
	{
		PlayAreaManager.myScript.JoyStick_Movement.gameObject.SetActive(false);
		PlayAreaManager.myScript.JoyStick_Fire.gameObject.SetActive(false);
		PlayAreaManager.myScript.TouchPad.gameObject.SetActive(false);
		PlayAreaManager.myScript.Btn_Sniper.gameObject.SetActive(false);
		PlayAreaManager.myScript.Btn_Grenade.gameObject.SetActive(false);
		PlayAreaManager.myScript.Btn_FireBottle.gameObject.SetActive(false);
		PlayAreaManager.myScript.Btn_Bazooka.gameObject.SetActive(false);
		PlayAreaManager.myScript.Btn_Reload.gameObject.SetActive(false);
		PlayAreaManager.myScript.SniperScope.gameObject.SetActive(false);
	}
	
	void Update () 
	{
	}

	//==Swipe

	public void ShowHelp_SwipeRotate ()
	{
		ColliderObj.gameObject.SetActive(true);
		Is_SwipeToRotHelp = true;
		// The joystick flag is raised here already, so it is true during the swipe step as well as
		// the joystick step.
		Is_MoveJoyStickHelp = true;
		PlayAreaManager.myScript.TouchPad.gameObject.SetActive(true);
		PlayAreaManager.myScript.JoyStick_Movement.gameObject.SetActive(false);
		PlayAreaManager.myScript.JoyStick_Fire.gameObject.SetActive(false);
		PlayAreaManager.myScript.Btn_Sniper.gameObject.SetActive(false);
		PlayAreaManager.myScript.Btn_Grenade.gameObject.SetActive(false);
		PlayAreaManager.myScript.Btn_FireBottle.gameObject.SetActive(false);
		PlayAreaManager.myScript.Btn_Bazooka.gameObject.SetActive(false);
		PlayAreaManager.myScript.Btn_Reload.gameObject.SetActive(false);
		PlayAreaManager.myScript.SniperScope.gameObject.SetActive(false);
		SwipeToRotateHelpObj.gameObject.SetActive(true);
	}
	
	public void HideHelp_SwipeRotate ()
	{
		Is_SwipeToRotHelp = false;
		PlayAreaManager.myScript.TouchPad.gameObject.SetActive(true);
		SwipeToRotateHelpObj.gameObject.SetActive(false);
		ShowHelp_MoveJoy();
	}

	//===MoveJoy
	public void ShowHelp_MoveJoy ()
	{
		PlayAreaManager.myScript.TouchPad.gameObject.SetActive(true);
		PlayAreaManager.myScript.JoyStick_Movement.gameObject.SetActive(true);
		MoveJoyHelpObj.gameObject.SetActive(true);
	}
	
	public void HideHelp_MoveJoy ()
	{
		Is_MoveJoyStickHelp = false;
		MoveJoyHelpObj.gameObject.SetActive(false);
		
		Is_CrocuhHelp = true;
		
		ShowHelp_Crouch();
	}
	
	//== Crouch
	
	public void ShowHelp_Crouch ()
	{
		CrouchHelpObj.gameObject.SetActive(true);
	}
	
	public void HideHelp_Crouch ()
	{	
		CrouchHelpObj.gameObject.SetActive(false);
		Is_CrocuhHelp = false;
		Is_FireHelp = true;
		ShowHelp_Fire();
		// The collider goes off once crouch is done, so it stays hidden for the fire step and
		// after.
		ColliderObj.gameObject.SetActive(false);
	}
	
	//Fire
	
	public void ShowHelp_Fire ()
	{
		PlayAreaManager.myScript.JoyStick_Fire.gameObject.SetActive(true);
		PlayAreaManager.myScript.Btn_Reload.gameObject.SetActive(true);
		FireHelpObj.gameObject.SetActive(true);
	}
	
	public void HideHelp_Fire ()
	{
		Is_FireHelp = false;
		FireHelpObj.gameObject.SetActive(false);		
	}
	
}
