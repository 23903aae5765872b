/*
 * Tracks the player's health and ammo counts and handles damage, death and revive top-ups. Awake
 * publishes the static instance and turns the NavMeshAgent off, and Start makes the rigidbody
 * kinematic a second later. SetPlayerPosition moves the player to the current level's start point,
 * turns the agent on and aims the camera rig. PlayerDamage hands zero health to the play area's
 * revive flow, and PlayerDieCall shows the fail text and fails the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerManager : MonoBehaviour {

	public static PlayerManager myScript;

	public float PlayerHealth = 100;

	public GameObject CameraHolderP;
	public string PlayerName;
	public int SelectedGun;
	//Weapons
	public int Total_Grenades;
	public int Total_FireBottle;
	public int Total_Bazooka;

	public bool Is_NeedGrenade;
	public bool Is_NeedFireBottle;
	public bool Is_NeedBazooka;

	public Text Text_LF;



	void Awake () {
	
		myScript = this;
		
		// The agent stays off until SetPlayerPosition turns it on after moving the player.
		GetComponent<UnityEngine.AI.NavMeshAgent>().enabled =false;

	}
	void Start () {
	
		Invoke("MakeKinematic",1f);
	}
	
	void MakeKinematic()
	{
		GetComponent<Rigidbody>().isKinematic = true;
	}
	
	 public void SetPlayerPosition() {
	
		gameObject.transform.position = LevelManager.myScript.CurrentLevelPos.transform.position;
		GetComponent<UnityEngine.AI.NavMeshAgent>().enabled =true;
		
		// Sets the camera's look angle to the start point's yaw so the view faces the same way.
		CameraHolderP.GetComponent<FreeCameraLook>().lookAngle = LevelManager.myScript.CurrentLevelPos.transform.localEulerAngles.y;
		
		CameraHolderP.GetComponent<FreeCameraLook>().Is_StartCam = true;

	}


	/// <summary>
	/// Player Damage Call
	/// </summary>
	/// <param name="DamageValue">Damage value.</param>

	public void PlayerDamage(float DamageValue)
	{
		// On level 1 every hit is replaced by 2, so a 30-point shell hit deals 2.
		if(StaticVariables.mi_CurrentLevel == 1)
		{
			DamageValue = 2;
		}
		// Damage lands only while health is above zero and the timer is running.
		if(PlayerHealth >0 && TimerScript.myScript.Is_RunTimer)
		{
			// Only hits above 20 play the hit reaction: 30 does, 20 does not.
			if(DamageValue > 20)
			{
				TPS_Controls.myScript.HitCall_IN(1);
			}

			PlayerHealth -=DamageValue;

			BleedBehavior.BloodAmount = 0.35f;

			if(PlayerHealth <= 0)
			{
				// Example: 10 health hit for 30 gives -20, which is set to 0 before the revive
				// flow starts.
				PlayerHealth = 0 ;

				PlayAreaManager.myScript._isHealthBased = true;

				PlayAreaManager.myScript.Call_Revive();
			}
		}

	}

	public void PlayerDieCallHold()
	{
		if(SoundsManager.myScript != null)
		{
			SoundsManager.myScript.StopAllSounds();
			SoundsManager.myScript.Sound_Die.GetComponent<AudioSource>().Play();
		}
		PlayerDieCall();
		PlayerHealth = 0 ;

	}

	public void PlayerDieCall()
	{
		// Skipped if the level has already failed or completed, so the fail runs only once.
		if(GameManager.myScript.CurrentGameState != GameManager.GameStates.At_LF 
		   && GameManager.myScript.CurrentGameState != GameManager.GameStates.At_LC)
		{
			Text_LF.text = "You Dead!";

			TPS_Controls.myScript.DeadCall_In();

			GameManager.myScript.LevelFail_Call();
			
		}
	
	}



	public void ResetGameFromVideo()
	{
		// Adds 50 with no cap: 0 becomes 50, and 80 becomes 130.
		PlayerHealth =  PlayerHealth + 50;
		TimerScript.myScript.Is_RunTimer = true;
	}


}
