/*
 * Runs the in-game HUD for a shooter level: each frame it mirrors player health into the bar and
 * text, turns held fire input into shots through the vulcan, sniper or current gun, and forwards
 * button presses for reload, grenades, crouch, zoom and sniper to TPS_Controls and the weapon
 * managers. It also drives the end-of-level flow. Call_Revive shows a countdown whose end calls
 * Call_LF, Call_LC pays and animates the rewards, and OnBtnClick routes the panel buttons to scene
 * loads, pause, help and reward video. Other scripts reach it through the static myScript, and it
 * shares progress, counts and settings through StaticVariables.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class PlayAreaManager : MonoBehaviour {

    /// <summary>
    /// Set in Awake to this instance, so it is only usable after this object has awoken; if several
    /// instances exist, the last one to wake wins.
    /// </summary>
    public static PlayAreaManager myScript;

    /// <summary>
    /// Held-fire flag written by FireCheck; Update reads it every frame so that holding the button
    /// keeps firing instead of shooting once per press.
    /// </summary>
    public bool Is_OnFireButton;

    public GameObject Canvas_PlayArea;

    public Text CurrentBulletCount;

    public  Image HealthBar;

    public  Text  Text_Health;

    public  GameObject  Text_Timer;

    public  GameObject  JoyStick_Movement;
    public  GameObject  JoyStick_Fire;
    public  GameObject  JoyStick_Fire2;
    public  GameObject  TouchPad;

    public GameObject Btn_Sniper;
    public GameObject Btn_AssaultZoom;

    public GameObject Btn_Grenade;
    public GameObject Btn_FireBottle;
    public GameObject Btn_Bazooka;
    public GameObject Btn_Reload;

    public GameObject CrossHair;
    public GameObject SniperScope;
    public GameObject FireRelaodRing;

    public GameObject mg_BtnGetup;
    public Text Text_Totaltargets;

    public PageAnimHandler      Obj_LC;
    public PageAnimHandler      Obj_LF;

    public GameObject mg_Revive;
    public GameObject mg_Pause;
    public GameObject mg_PlayArea;
    public GameObject mg_Help;

    [HideInInspector]
    public bool Is_FireBtnPressd;

    /// <summary>
    /// Latch set by the first shot that passes Btn_FireCall_In; it makes the StopAllSounds call
    /// there happen only once per level.
    /// </summary>
    public bool Is_FirstFire;

    public bool Is_AtSniperMode;

    /// <summary>
    /// Toggle state for Btn_Getup: true while the player is held in crouch by the button.
    /// </summary>
    private bool _status;

    /// <summary>
    /// Toggle state for Btn_Zoom; every call flips it and picks zoom in or out.
    /// </summary>
    public bool _zoomStatus;

    public int _iTargetDoneCount;
    public int _iHeadShotCount;

    /// <summary>
    /// Both rewards are computed in Call_LC and then shown by the tween callbacks there.
    /// </summary>
    public int _iTotalRewards;    
    public int _iLevelReward;

    [Header(" =============== LC Region ==================")]

    public  Text    Text_TotalKills;
    public  Text    Text_HeadShots;
    public  Text    Text_TotalRewards;
    public  Text    Text_lvlReward;

    public  Image   im_ReviveFill;

    /// <summary>
    /// Chosen per level: true resumes after a revive by resetting player health, false by resetting
    /// the timer (see Call_ResumeGamePlay).
    /// </summary>
    public bool     _isHealthBased;

    public GameObject mg_BtnUnlockAllUpgrades;
    public GameObject mg_UnlockAllLevels;

    public Slider mslider_Sensitivity;


    void Awake()
    {
        myScript        =   this;
    }

	/// <summary>
	/// Disables the joystick component on both fire sticks, opens the help panel the first time
	/// level 1 is played, and loads the stored sensitivity into the slider.
	/// </summary>
	void Start () 
    {
        JoyStick_Fire.GetComponent<TouchControlsKit.TCKJoystick>().enabled      =   false  ;
        JoyStick_Fire2.GetComponent<TouchControlsKit.TCKJoystick>().enabled     =   false  ;

        // Help appears only on level 1 and only until Btn_CloseHelp sets _iHelpDone to 1; the game
        // is frozen while it is open.
        if(StaticVariables.mi_CurrentLevel == 1 && StaticVariables._iHelpDone == 0)
        {
            Debug.Log("---- Show_Help");
            // Freezes the game while help is shown; Btn_CloseHelp sets the scale back to 1.
            Time.timeScale = 0;
            mg_Help.SetActive(true);
        }

        mslider_Sensitivity.value = StaticVariables._fSensVal;

    }
    public void ControlCanvas(bool Is_State)
    {
        Canvas_PlayArea.gameObject.SetActive(Is_State);
    }
    public  void    Controls_On()
    {
        TouchPad.GetComponent<TouchControlsKit.TCKTouchpad>().enabled      =   true  ;
        JoyStick_Fire.GetComponent<TouchControlsKit.TCKTouchpad>().enabled =   true  ;
    }
    public  void    ShowReloadRing()
    {
        // Animates a value from 0 to 1 over 2 seconds, linear, and calls LoadRing with each value,
        // so the ring fills in step with the reload.
        iTween.ValueTo(gameObject,iTween.Hash(
                                                "from",0,
                                                "to",1,
                                                "time",2,
                                                "delay",0,
                                                "easetype", iTween.EaseType.linear,
                                                "onupdate", "LoadRing",
                                                "oncomplete", "SomethingHere",
                                                "oncompletetarget",gameObject));
    }
    void LoadRing(float RingFill)
    {
        FireRelaodRing.GetComponent<Image>().fillAmount =   RingFill;
    }
    public  void    Controls_Off()
    {
        TouchPad.GetComponent<TouchControlsKit.TCKTouchpad>().enabled       =   false  ;
        JoyStick_Fire.GetComponent<TouchControlsKit.TCKTouchpad>().enabled  =   false  ;
    }
    public void Call_PlayArea( bool _status )
    {
        mg_PlayArea.SetActive( _status );
    }

    void Update () 
    {
        // PlayerHealth is on a 0 to 100 scale: 73.6 shows as "Health 73%" because the int cast
        // drops the fraction, and the bar fill becomes 0.736.
        Text_Health.text          =   "Health " + ( int ) PlayerManager.myScript.PlayerHealth + "%" ;
        HealthBar.fillAmount      =   PlayerManager.myScript.PlayerHealth/100f;

        // The O key opens the revive panel directly; Call_Revive does nothing unless the game is
        // in play.
        if( Input.GetKeyDown(KeyCode.O) )
        {
            Call_Revive();
        }        

        // The F key fires only while the weapon reports ready. When it is not ready,
        // FireCheck(false) runs every frame and releases fire. When it is ready and F is up,
        // nothing is called here, so the touch button's state in Is_OnFireButton is kept.
        if(WeaponManger.myScript.Is_ReadyToFire)
        {   
            if( Input.GetKey( KeyCode.F) )
            {   
                FireCheck(true);
            }
        }
        else
        {
            FireCheck(false);
        }
        
        if( Input.GetKeyDown( KeyCode.R))
        {
            Btn_ReloadCall(1);
        }

        // Continuous fire while held, with the same order as FireCheck: an active vulcan first,
        // then the sniper if a SniperManager exists, otherwise the selected gun. When a
        // SniperManager exists, the gun branch is never reached even if the sniper is not in fire
        // mode.
        if(Is_OnFireButton)
        {
            if(TPS_Controls.myScript.TempVulcanGun !=   null &&
               TPS_Controls.myScript.TempVulcanGun.transform.parent.GetComponent<VulcanManager>().Is_VulcanActive)
            {
                TPS_Controls.myScript.TempVulcanGun.transform.parent.GetComponent<VulcanManager>().VulcanFire();
            }
            else if (SniperManager.myScript !=  null)
            {
                if(SniperManager.myScript.Is_SniperFire)
                {
                    SniperManager.myScript.SniperFire();
                }
            }
            else if(TPS_Controls.myScript.Guns[TPS_Controls.myScript.SelectedGunType-1].gameObject.GetComponent<WeaponManger>().Is_ReadyToFire)
            {
                Btn_FireCall_In();
            }
        }

	}

    /// <summary>
    /// Entry point for fire press and release from both the touch button and the F key. Press fires
    /// one shot only during At_InGame, through the same vulcan, sniper, gun order as Update.
    /// Release stops the vulcan rotation, leaves sniper fire, or tells TPS_Controls that regular
    /// fire has ended.
    /// </summary>
    public  void FireCheck(bool IsPressed)
    {
        Is_OnFireButton     =   IsPressed;
        Is_FireBtnPressd    =   IsPressed;
        if(IsPressed)
        {
            if(GameManager.myScript.CurrentGameState == GameManager.GameStates.At_InGame)
            {
                if( TPS_Controls.myScript.TempVulcanGun !=  null &&
                    TPS_Controls.myScript.TempVulcanGun.transform.parent.GetComponent<VulcanManager>().Is_VulcanActive)
                {
                    TPS_Controls.myScript.TempVulcanGun.transform.parent.GetComponent<VulcanManager>().VulcanFire();
                    Debug.LogError("---- VULCAN Here");
                }
                else if (SniperManager.myScript !=  null)
                {
                    if(SniperManager.myScript.Is_SniperFire)
                    {
                        SniperManager.myScript.SniperFire();
                    }
                }
                else if(TPS_Controls.myScript.Guns[TPS_Controls.myScript.SelectedGunType-1].gameObject.GetComponent<WeaponManger>().Is_ReadyToFire)
                {
                    Btn_FireCall_In();
                }
            }
        }

        else
        {
            if(TPS_Controls.myScript.TempVulcanGun !=   null &&
               TPS_Controls.myScript.TempVulcanGun.transform.parent.GetComponent<VulcanManager>().Is_VulcanActive)
            {
                TPS_Controls.myScript.TempVulcanGun.transform.parent.GetComponent<VulcanManager>().GunDownRotate();
            }
            else if (SniperManager.myScript !=  null)
            {
                if(SniperManager.myScript.Is_SniperFire)
                {
                    SniperManager.myScript.SniperFireOut();
                }
            }
            else
            {
                Btn_FireCall_Out();
                print("Out From Here");
            }
        }
    }
    /// <summary>
    /// Fires the selected gun only if play is running, the gun is ready and the player is not
    /// reloading. It first calls TPS_Controls.PlayerFireCall_In and then WeaponManger.Firing on
    /// that gun.
    /// </summary>
    public  void    Btn_FireCall_In()
    {
        if( GameManager.myScript.CurrentGameState == GameManager.GameStates.At_InGame &&
			TPS_Controls.myScript.Guns [TPS_Controls.myScript.SelectedGunType-1].gameObject.GetComponent <WeaponManger> ().Is_ReadyToFire && TPS_Controls.myScript.PlayerState != TPS_Controls.PlayerStates.Reloading )
        {
            TPS_Controls.myScript.PlayerFireCall_In     ();
            TPS_Controls.myScript.Guns [TPS_Controls.myScript.SelectedGunType-1].gameObject.GetComponent <WeaponManger> ().Firing();

            print("This is Firing");

            // On the first shot of the level, all SoundsManager sounds are stopped once; the null
            // check allows scenes without a SoundsManager.
            if(!Is_FirstFire)
            {
                if(SoundsManager.myScript != null)
                {
                    SoundsManager.myScript.StopAllSounds();
                }
                Is_FirstFire    =   true;
            }
        }
    }

    public  void Btn_FireCall_Out()
    {
        TPS_Controls.myScript.PlayerFireCall_Out();
    }
    /// <summary>
    /// Throws only when at least one grenade is left and the grenade manager is ready. The count is
    /// decremented after GrenadeCall_In(1), and UpdateConsumables then refreshes the consumable
    /// display.
    /// </summary>
    public  void Btn_GrenadeCall()
    {
        if(StaticVariables._iGrenedeCount > 0)
        {
            if(GrenadeManager.myScript.Is_GrenadeReady)
            {
                TPS_Controls.myScript.GrenadeCall_In(1);
                StaticVariables._iGrenedeCount--;
                GameManager.myScript.UpdateConsumables();
            }
        }
        print("Grenade Btn Action Here");
    }
    /// <summary>
    /// Same flow as Btn_GrenadeCall, but it uses the fire bottle count and readiness and passes 2
    /// to GrenadeCall_In.
    /// </summary>
    public  void Btn_FireBotttleCall()
    {
        if(StaticVariables._iFireBottleCount > 0)
        {
            if(FireBottleManager.myScript.Is_FireBottleReady)
            {
                TPS_Controls.myScript.GrenadeCall_In(2);
                StaticVariables._iFireBottleCount--;
                GameManager.myScript.UpdateConsumables();
            }
        }
        print("FireBottle Btn Action Here");
    }
    /// <summary>
    /// A Value of 0 picks the reload by stance: 2 when crouched, otherwise 1. Any other value goes
    /// straight to ReloadCall_In; the R key passes 1, for example.
    /// </summary>
    public  void    Btn_ReloadCall(int Value)
    {
        if(Value == 0 )
        {
            if(TPS_Controls.myScript.PlayerState == TPS_Controls.PlayerStates.Crouch )
            {
                TPS_Controls.myScript.ReloadCall_In(2);
            }
            else
            {
                TPS_Controls.myScript.ReloadCall_In(1);
            }
        }
        else
        {
            TPS_Controls.myScript.ReloadCall_In(Value);
        }
        
        print("Relaod Btn Action Here");
    }
    /// <summary>
    /// Toggles sniper mode. On entry SniperManager is activated before TPS_Controls switches to the
    /// sniper, and exit mirrors this. Is_AtSniperMode records the current mode, so calls must
    /// alternate or the two sides drift apart.
    /// </summary>
    public  void    Btn_SniperCall()
    {
        if(!Is_AtSniperMode)
        {
            SniperManager.myScript.SniperActivate();
            TPS_Controls.myScript.SniperCall_In();
            Is_AtSniperMode     =   true;

            print("Sniper Activated");
        }
        else
        {
            SniperManager.myScript.SniperDeactivate();
            TPS_Controls.myScript.SniperCall_Out();
            Is_AtSniperMode     =   false;
        }
    }

    /// <summary>
    /// Toggles a held crouch. Entering blocks further crouch input before CrouchCall_In and turns
    /// the icon child upright. Leaving re-enables crouch, forces the Idle state and calls
    /// CrouchCall_Out, then flips the icon 180 degrees.
    /// </summary>
    public  void    Btn_Getup()
    {
        _status =   !_status;
        if(_status)
        {
            TPS_Controls.myScript.Is_AbleToCrouch   =   false;

			TPS_Controls.myScript.CrouchCall_In     ();
            mg_BtnGetup.transform.GetChild(0).transform.eulerAngles    =   new Vector3(0,0,0);
        }
        else
        {
            TPS_Controls.myScript.Is_AbleToCrouch   =   true;
            TPS_Controls.myScript.PlayerState       =   TPS_Controls.PlayerStates.Idle;
            TPS_Controls.myScript.CrouchCall_Out    ();
            mg_BtnGetup.transform.GetChild(0).transform.eulerAngles    =   new Vector3(0,0,180);
        }
    }
    public  void    Btn_Zoom()
    {
        _zoomStatus       =   !_zoomStatus;
        if(_zoomStatus)
        {
            TPS_Controls.myScript.ZoomInCam     ();
        }
        else
        {
            TPS_Controls.myScript.ZoomOutCam    ();
        }
    }

    public  void    UpdateTargetText()
    {
        Debug.Log("---- Updating");
        // Shows progress as kills over the level's enemy total, for example "7 / 12".
        Text_Totaltargets.text      =    _iTargetDoneCount + " / " + GameManager.myScript.scr_LevelInfo.mi_TotalEnemies;
    }
    /// <summary>
    /// Level complete: plays the complete sound, opens the LC panel, credits coins, may unlock the
    /// next level, animates the four totals and triggers the LC ad action.
    /// </summary>
    public  void    Call_LC()
    {
        if( Sound_Manager._instance )
        {
            Sound_Manager._instance.Stop_AllSounds();
            Sound_Manager._instance.Sound_Levelcomplete.Play();
        }
        Obj_LC.gameObject.SetActive( true );
        Obj_LC.Call_TweenIn();

        // Example for level 3 with 10 kills and 4 headshots: the level reward is 7500, and the
        // total is 10*50 + 4*100 + 7500 = 8400, which is added to the coin balance.
        _iLevelReward   =   2500 * StaticVariables.mi_CurrentLevel;
        _iTotalRewards  =  (_iTargetDoneCount*50) + (_iHeadShotCount*100) + _iLevelReward ;
        StaticVariables.mi_TotalCoins    +=  _iTotalRewards;

        // A new level unlocks only when the player has just finished the highest unlocked level
        // and the cap has not been reached; replaying an earlier level unlocks nothing.
        if(StaticVariables.mi_UnlockedLevels < StaticVariables.mi_TotalLevels)
        {
            if(StaticVariables.mi_CurrentLevel == StaticVariables.mi_UnlockedLevels)
            { StaticVariables.mi_UnlockedLevels++;    }
        }
        
        // The four counters start staggered, with delays of 0, 0.25, 0.25 and 0.5 seconds. Each
        // update callback is sent to this object, where the Inc methods write the text.
        iTween.ValueTo( Text_TotalKills.gameObject, iTween.Hash(
                                                                    "from",0,
                                                                    "to",_iTargetDoneCount,
                                                                    "onupdate", "IncKills",
                                                                    "Time", 0.5f,
                                                                    "easeType",iTween.EaseType.linear,
                                                                    "delay", 0,
                                                                    "onupdatetarget",gameObject ));

        iTween.ValueTo( Text_HeadShots.gameObject, iTween.Hash( 
                                                                    "from",0,
                                                                    "to",_iHeadShotCount,
                                                                    "onupdate", "IncHeadSHots",
                                                                    "Time", 0.5f,
                                                                    "easeType",iTween.EaseType.linear,
                                                                    "delay", 0.25f,
                                                                    "onupdatetarget",gameObject ));

		iTween.ValueTo( Text_lvlReward.gameObject, iTween.Hash( 
																"from",0,
																"to",_iLevelReward,
																"onupdate", "IncLvlReward",
																"Time", 0.5f,
																"easeType",iTween.EaseType.linear,
																"delay", 0.25f,
																"onupdatetarget",gameObject ));

        iTween.ValueTo( Text_TotalRewards.gameObject, iTween.Hash( 
                                                                    "from",0,
                                                                    "to",_iTotalRewards,
                                                                    "onupdate", "IncRewards",
                                                                    "Time", 0.5f,
                                                                    "easeType",iTween.EaseType.linear,
                                                                    "delay", 0.5f,
                                                                    "onupdatetarget",gameObject ));

        // Call ads Here
        if(AdManager.instance)
        {
            AdManager.instance.RunActions( AdManager.PageType.LC, StaticVariables.mi_CurrentLevel , StaticVariables.mi_TotalCoins);
        }
    }
    void IncKills(int _val)
    {
        Text_TotalKills.text   =   " " + _iTargetDoneCount; 
    }
    void IncHeadSHots(int _val)
    {
        Text_HeadShots.text    =   " " + _iHeadShotCount; 
    }
	void IncLvlReward(int _val)
	{
		Text_lvlReward.text    =   " " + _iLevelReward; 
	}
    void IncRewards(int _val)
    {
        Text_TotalRewards.text   =   " " + _iTotalRewards; 
    }
    /// <summary>
    /// Level failed. The state change, sound, panel and control shutdown happen only from At_InGame
    /// or At_Revive, so a second call after the state is At_LF does not reopen the panel. The LF ad
    /// action runs on every call.
    /// </summary>
    public  void    Call_LF()
    {
        if( GameManager.myScript.CurrentGameState == GameManager.GameStates.At_InGame || 
            GameManager.myScript.CurrentGameState == GameManager.GameStates.At_Revive )
        {
            if( Sound_Manager._instance )
            {
                Sound_Manager._instance.Stop_AllSounds();
                Sound_Manager._instance.Sound_Levelcomplete.Play();
            }
            GameManager.myScript.CurrentGameState   =   GameManager.GameStates.At_LF;
            Obj_LF.gameObject.SetActive( true );
            Obj_LF.Call_TweenIn();

            myScript.Controls_Off();
        }
        if(AdManager.instance)
        {
            AdManager.instance.RunActions( AdManager.PageType.LF, StaticVariables.mi_CurrentLevel , StaticVariables.mi_TotalCoins);
        }
    }
    /// <summary>
    /// Opens the revive offer only during play. It switches to At_Revive and stops the timer, then
    /// fills im_ReviveFill from 0 to 1 over 5.2 seconds after a 0.1 second delay. When the fill
    /// reaches 1, ImageFill closes the panel and fails the level.
    /// </summary>
    public  void    Call_Revive()
    {
        if(GameManager.myScript.CurrentGameState != GameManager.GameStates.At_InGame)
        { return ; }
        im_ReviveFill.fillAmount    =   0;
        myScript.mg_Revive.SetActive( true );
        GameManager.myScript.CurrentGameState       =   GameManager.GameStates.At_Revive;
        TimerScript.myScript.Is_RunTimer            =   false;
        // A 0.01 second scale to y = 1 makes the panel appear at once.
        iTween.ScaleTo(    mg_Revive.gameObject, iTween.Hash(   "y", 1,
                                                                "time", 0.01f,
                                                                "easetype", iTween.EaseType.spring ));

        iTween.ValueTo( im_ReviveFill.gameObject, iTween.Hash(   "from", 0,
                                                                "to", 1,
                                                                "delay", 0.1,
                                                                "time", 5.2,
                                                                "Onupdate", "ImageFill",
                                                                "onupdatetarget", gameObject,
                                                                "oncompletetarget", gameObject,
                                                                "easetype", iTween.EaseType.linear)); 
    }

    /// <summary>
    /// Update callback of the revive countdown. Besides filling the image, it acts on the final
    /// value 1: it hides the panel and calls Call_LF 0.25 seconds later.
    /// </summary>
    void ImageFill( float _val )
    {
        im_ReviveFill.fillAmount    =   _val;
        if(_val == 1)
        {
            iTween.ScaleTo(    mg_Revive.gameObject, iTween.Hash(   "y", 0,
                                                                    "time", 0.01f,
                                                                    "easetype", iTween.EaseType.spring ));
            Invoke("Call_LF",0.25f);
        }
    }

    /// <summary>
    /// Closes the revive panel and puts the game back in play. The resume path depends on
    /// _isHealthBased: restore health, or reset the timer.
    /// </summary>
    public  void    Call_ResumeGamePlay()
    {
        myScript.mg_Revive.SetActive( false );
        GameManager.myScript.CurrentGameState   =   GameManager.GameStates.At_InGame;
        if(_isHealthBased)
        {
            PlayerManager.myScript.ResetGameFromVideo();
        }
        else
        {
            TimerScript.myScript.ResetTimerFromVideo();
        }
    }

    /// <summary>
    /// The slider is reloaded from the stored sensitivity before the panel shows, so it reflects
    /// the last saved value. Time scale 0 freezes gameplay while paused.
    /// </summary>
    public  void    Call_Pause(bool _status)
    {
        mslider_Sensitivity.value = StaticVariables._fSensVal;
        mg_Pause.SetActive( _status );
        if(_status)
        {
            Time.timeScale      =   0.0f;
        }
        else
        {
            Time.timeScale      =   1.0f;
        }
    }

    /// <summary>
    /// Dispatches UI buttons by name; an unknown name does nothing.
    /// </summary>
    public  void    OnBtnClick(string _str)
    {
        switch(_str)
        {
            case    "Btn_Next"      :   //  Load level selection

                                            // Next and LF retry both go to the loading scene with
                                            // "0_Menu" as the target, and ask for the level
                                            // selection to be shown.
                                            StaticVariables.mb_ShowLevelsel      =   true;
                                            StaticVariables._sSceneToLoad   =   "0_Menu"  ;
                                            SceneManager.LoadScene ("LoadingScene");

                                            break;
            // Time.timeScale is global and stays at 0 across a scene load, so leaving from pause
            // must restore it first.
            case    "Btn_Home"      :   if(Time.timeScale     ==  0.0f)
                                        {
                                            Time.timeScale      =   1.0f;
                                        }
                                            StaticVariables.mb_ShowLevelsel      =   false;
                                            StaticVariables._sSceneToLoad   =   "0_Menu"  ;
                                            SceneManager.LoadScene ("LoadingScene");

                                            break;
            case    "Btn_LFRetry"   :
                                            StaticVariables.mb_ShowLevelsel      =   true;
                                            StaticVariables._sSceneToLoad   =   "0_Menu"  ;
                                            SceneManager.LoadScene ("LoadingScene");

                                            break;
            // Retry from pause unfreezes, closes the pause panel and then runs the level-failed
            // flow, so the player retries from the LF panel.
            case    "Btn_PauseRetry":
                                            Time.timeScale      =   1.0f;
                                            Call_Pause(false);

                                            Call_LF();
                                            break;
            case    "Btn_CloseHelp" :   //   Help close

                                        // Undoes the freeze from Start and records that help was
                                        // seen, so it will not open again.
                                        Time.timeScale      =   1.0f;
                                        mg_Help.SetActive(false);
                                        StaticVariables._iHelpDone  =    1   ;

                                        break;
            case    "Btn_MG":
				if(AdManager.instance)
				{
                AdManager.instance.ShowMoreGames();
				}
                break;
            case "Btn_WatchVideotoResume":

            // Resumes only if the reward video reports a completed watch. Without an AdManager,
            // play resumes straight away.
            if(AdManager.instance)
            {
                AdManager.instance.ShowRewardVideoWithCallback((result) => {
                    if(result)
                    {
                        // watched video
                        Call_ResumeGamePlay();
                    }                
                });
            }
            else
            {
                Call_ResumeGamePlay();
            }
                
            break;
        }
    }

    /// <summary>
    /// Hides the "unlock all upgrades" button when the two unlock strings match, and hides "unlock
    /// all levels" once every level is unlocked.
    /// </summary>
    public  void    Check_IAPBtns()
    {
        if(StaticVariables.strUnlockedDinos   == StaticVariables.strUnlockedGunRef)
        {   mg_BtnUnlockAllUpgrades.SetActive(false); }

        if(StaticVariables.mi_UnlockedLevels   ==  StaticVariables.mi_TotalLevels)
        {   mg_UnlockAllLevels.SetActive(false);   }

    }
    
    /// <summary>
    /// Slider change handler: saves the slider value into StaticVariables, where Start and
    /// Call_Pause read it back.
    /// </summary>
    public void SliderCheck()
    {
        Debug.Log("---- Sens Val :::: " + mslider_Sensitivity.value);
        StaticVariables._fSensVal = mslider_Sensitivity.value;
    }

}
