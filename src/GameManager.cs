/*
 * Runs one level's session. Awake publishes the instance through myScript and enables the
 * environment. Start syncs sound, consumable counts and an in-game ad hook from StaticVariables,
 * and Update keeps accuracy current. The button handlers pause, resume or leave the scene, each
 * restoring time scale and volume. Winning awards medals, cash, unlock progress and stars stored
 * in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

    /// <summary>
    /// Other scripts reach this manager through myScript, such as EnemyCreate reading mlist_Humans.
    /// </summary>
    public static GameManager myScript;

	public GameObject Player;
	public GameObject mg_Envi;
	public float[] LevelTime;
	public GameObject PlayArea_Obj;
	public GameObject Pause_Obj,LevelFail_Obj,LevelComplete_Obj;
	public LevelInfo scr_LevelInfo;

	public int Count_HeadShot;

	public Text Text_Grenade,Text_FireBottle;
	public int Count_Grenade,Count_FireBottle;

	public enum GameStates
	{
		At_InGame,
		At_Pause,
		At_LC,
		At_LF,
		At_Revive
	}




	void Awake () {

				myScript = this;
			
				mg_Envi.SetActive (true);	
				

	}





    public GameStates CurrentGameState;

	public int HeadShotCount;
	public float Accuracy;
	public int ShootedBulletCount;
	public int TotalKills;
	
	public Text Text_LCHeadShot,Text_LCAccuracy,Text_TotalKills,Text_LCCash,Text_LCMedals;
	
	public List<GameObject> mlist_Humans;
	
	// Use this for initialization
	void Start () {

		if(Sound_Manager._instance)
		{
			AudioListener.volume = StaticVariables._iSoundStatus;
			Sound_Manager._instance.Stop_AllSounds();
			Sound_Manager._instance.Sound_PlayBG.Play();
		}

		Count_Grenade = StaticVariables._iGrenedeCount;
		Count_FireBottle = StaticVariables._iFireBottleCount;
		// The labels read the StaticVariables counts directly, not the Count_ fields copied just
		// above.
		UpdateConsumables();

		

		if(AdManager.instance)
		{
			AdManager.instance.RunActions(AdManager.PageType.InGame,StaticVariables.mi_CurrentLevel,0);
		}
		
		
		
	}





	public void UpdateConsumables()
	{
		Text_Grenade.text = ""+StaticVariables._iGrenedeCount;
		Text_FireBottle.text = ""+StaticVariables._iFireBottleCount;

	}


	/// <summary>
	/// This buffer holds the three star characters while LevelComplete_Stuff edits them.
	/// </summary>
	public char[] temp;
	
	// Update is called once per frame
	void Update () {

		if (TotalKills != 0 && ShootedBulletCount != 0) {			
			// Accuracy is kills per bullet as a percent: 5 kills from 20 shots gives 25. It is
			// recomputed every frame once there is a kill and a bullet fired.
			Accuracy = ((float)TotalKills / ShootedBulletCount)*100;	
		}

	}
	
	
	
	
	
	
	public void BtnPause_Call()
	{
		Pause_Obj.gameObject.SetActive(true);
		AudioListener.volume = 0;
		// A time scale of 0 freezes physics, scaled timers and Invoke until a handler sets it back
		// to 1.
		Time.timeScale = 0;
	}
	
	public void BtnPause_CallOut()
	{
		Pause_Obj.gameObject.SetActive(false);

		// Volume comes back from the "SoundString" preference: "On" gives 1, and anything else,
		// including an unset preference, gives 0.
		if (PlayerPrefs.GetString ("SoundString") == "On") {
			AudioListener.volume = 1;
		} else {
				AudioListener.volume = 0;
		}
		Time.timeScale = 1;
	}
	
	public void BtnRetry_Call()
	{
		// Time is unfrozen before loading, so a retry from the pause menu does not start the next
		// scene at time scale 0.
		Time.timeScale = 1;

		if (PlayerPrefs.GetString ("SoundString") == "On") {
			AudioListener.volume = 1;
		} else {
				AudioListener.volume = 0;
		}	
		// Retry, Home and Next all load the "LoadingScene" scene; Retry replays the level, Home and
		// Next first point it at the menu (Next opens level selection).
		Application.LoadLevel("LoadingScene");
	}


	public void BtnHome_Call()
	{
		Time.timeScale = 1;
		
		if (PlayerPrefs.GetString ("SoundString") == "On") {
			AudioListener.volume = 1;
		} else {
			AudioListener.volume = 0;
		}
		StaticVariables.mb_ShowLevelsel = false;
		StaticVariables._sSceneToLoad = "0_Menu";
		Application.LoadLevel("LoadingScene");
		
	}
	
	public void BtnNext_Call()
	{
		
		Time.timeScale = 1;
		
		if (PlayerPrefs.GetString ("SoundString") == "On") {
			AudioListener.volume = 1;
		} else {
			AudioListener.volume = 0;
		}
	

		StaticVariables.mb_ShowLevelsel = true;
		StaticVariables._sSceneToLoad = "0_Menu";
		Application.LoadLevel("LoadingScene");
	
		
	}
	
	
	public void LevelFail_Call()
	{
		CurrentGameState = GameStates.At_LF;
		LevelFail_Obj.gameObject.SetActive (true);
		// Controls are switched off so the player cannot act behind the fail panel.
		PlayAreaManager.myScript.Controls_Off ();
		print("Game State At LevelFail");
	}
	
	public void LevelWin_Call(float Delay)
	{
		if(SoundsManager.myScript!=null)
		{
			SoundsManager.myScript.StopAllSounds();
		}
		
		// The state changes at once, but the panel and rewards wait Delay seconds through a
		// name-based Invoke.
		CurrentGameState = GameStates.At_LC;
		Invoke ("LevelWinCallWithDelay", Delay);
	}


	void LevelWinCallWithDelay()
	{
		LevelComplete_Obj.gameObject.SetActive (true);
		PlayAreaManager.myScript.Controls_Off ();
		print("Game State At Level Win");
		LevelComplete_Stuff();
	}
	
	public void LevelComplete_Stuff()
	{
		// Unlocking only moves forward. With level 3 selected and 3 unlocked, the count becomes 4,
		// while level 2 changes nothing.
		if(LevelManager.myScript.SelectedLevel>=StaticVariables.mi_UnlockedLevels)
		{
			StaticVariables.mi_UnlockedLevels = LevelManager.myScript.SelectedLevel+1;
		}
		// Rewards are indexed by SelectedLevel−1, so levels count from 1. x gives medals, and y
		// gives cash plus 100 per headshot: y 500 with 3 headshots pays 800.
		PushMedalPrefs ((int)LevelDetailsManager.myScript.LevelReward [LevelManager.myScript.SelectedLevel-1].x);
		PushCashPrefs ((int)(LevelDetailsManager.myScript.LevelReward [LevelManager.myScript.SelectedLevel-1].y + HeadShotCount * 100));
		
		// Each scene has its own block of StarCount keys. This scene uses slots from 0, and the
		// other branch offsets by 25, so its level 1 uses slot 25.
		if(Application.loadedLevelName == "1_AbandonedCity")
		{
			// The stored star string holds one '1' per earned star. A level never completed reads
			// "000".
			temp = PlayerPrefs.GetString (MyGamePrefs.StarCount[LevelManager.myScript.SelectedLevel - 1], "000").ToCharArray();
			
			// Finishing always earns star 1. Each star's animation plays whether it was earned now
			// or before, at 1, 1.5 and 2 s.
			if (temp [0] != '1') {
				temp [0] = '1';
				Tween_LC.myScript.Invoke ("OnStar1", 1f);
				
			} else if (temp [0] == '1') {
				Tween_LC.myScript.Invoke ("OnStar1", 1f);
			}
			
			if (temp [1] != '1') {
				// This uses integer division: 6 headshots with 3 kills gives 3 ≥ 3 and earns the
				// star, while 5 headshots gives 2 and does not.
				if (myScript.HeadShotCount/2 >= myScript.TotalKills )	
				{
					temp [1] = '1';
				}
				Tween_LC.myScript.Invoke ("OnStar2", 1.5f);
				
			} else if (temp [1] == '1') {
				Tween_LC.myScript.Invoke ("OnStar2", 1.5f);
			}
			
			if (temp [2] != '1') {
				// Accuracy holds the last value Update computed, and stays 0 if there were no
				// kills.
				if (myScript.Accuracy >= 25f) {
					temp [2] = '1';
				}
				Tween_LC.myScript.Invoke ("OnStar3", 2f);
			}
			else if (temp [2] == '1') {
				Tween_LC.myScript.Invoke ("OnStar3", 2f);
			}
			
			// Only '1' is ever written, so a star once earned stays earned on later runs.
			PlayerPrefs.SetString(MyGamePrefs.StarCount[LevelManager.myScript.SelectedLevel - 1],new string(temp));

			
			print("Temp : "+new string(temp));
			
		}
		else
		{
			// This branch applies the same three star rules as the one above.
			temp = PlayerPrefs.GetString (MyGamePrefs.StarCount[LevelManager.myScript.SelectedLevel + 25-1], "000").ToCharArray();
			
			if (temp [0] != '1') {
				temp [0] = '1';
				Tween_LC.myScript.Invoke ("OnStar1", 1f);
				
			} else if (temp [0] == '1') {
				Tween_LC.myScript.Invoke ("OnStar1", 1f);
			}
			
			if (temp [1] != '1') {
				if (myScript.HeadShotCount/2 >= myScript.TotalKills )	
				{
					temp [1] = '1';
				}
				Tween_LC.myScript.Invoke ("OnStar2", 1.5f);
				
			} else if (temp [1] == '1') {
				Tween_LC.myScript.Invoke ("OnStar2", 1.5f);
			}
			
			if (temp [2] != '1') {
				if (myScript.Accuracy >= 25f) {
					temp [2] = '1';
				}
				Tween_LC.myScript.Invoke ("OnStar3", 2f);
			}
			else if (temp [2] == '1') {
				Tween_LC.myScript.Invoke ("OnStar3", 2f);
			}
			
			PlayerPrefs.SetString(MyGamePrefs.StarCount[LevelManager.myScript.SelectedLevel + 25-1],new string(temp));
		}

	}
	
	public void PushCashPrefs(int CashToAdd)
	{
		// Cash is added to the in-memory StaticVariables total and is not written to PlayerPrefs
		// here.
		StaticVariables.mi_TotalCoins += CashToAdd;
	}
	
	public void PushMedalPrefs(int MedalsToAdd)
	{
		// GetInt returns 0 for a missing key, so the first award starts from 0.
		PlayerPrefs.SetInt(MyGamePrefs.TotalBadge,(PlayerPrefs.GetInt(MyGamePrefs.TotalBadge) + MedalsToAdd));
	}
	

}
