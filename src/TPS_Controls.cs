/*
 * Drives a third-person player in Unity: it reads movement from a touch joystick on Android or
 * from the Horizontal and Vertical axes elsewhere, moves the character, and feeds animator
 * parameters whose names are set as strings in the inspector. Each frame Update chooses locomotion
 * from the vertical stick value and PlayerState, while a NavMeshAgent route to _tCurrentPos takes
 * over whenever mb_CanAutoMove is set. Collision and trigger callbacks start vaulting, crouching
 * at cover points and manning a vulcan gun. Timed Invoke calls and iTween value tweens later end
 * those states and animate the camera field of view through PlayerCamFOV and AimAngleSet. Other
 * scripts reach it through the static myScript that Awake assigns.
 */
using UnityEngine;
using UnityEngine.AI;

public class TPS_Controls : MonoBehaviour
{
    /// <summary>
    /// Singleton handle assigned in Awake; if several instances exist, the last one to wake wins.
    /// AutoMove and ReloadCall_Out also go through it rather than this.
    /// </summary>
    public static TPS_Controls myScript;
    /// <summary>
    /// Start overwrites this from the platform, so the value set in the inspector does not last
    /// past Start.
    /// </summary>
    public ControlsType Controls;
    /// <summary>
    /// Gates which locomotion branch Update takes and how firing, reloading and grenade calls
    /// return to a resting state.
    /// </summary>
    public PlayerStates PlayerState;
    /// <summary>
    /// Update returns at once while this agent is disabled, so input, auto-move and the camera lerp
    /// all stop with it.
    /// </summary>
    public NavMeshAgent m_Agent;
    public GameObject Character;
    public GameObject CharCollider;
    public GameObject SpineBone;
    public GameObject CameraPivot;
    public GameObject PlayerCamera;
    public GameObject CameraHolder;
    public Animator CharacterAnim;
    public GameObject Move_JoyStick;
    public GameObject Fire_JoyStick;
    public GameObject SwipeJoyStick;
    /// <summary>
    /// World-space velocity rebuilt by the walk, run and vault methods just before each Translate.
    /// </summary>
    Vector3 MoveDir;
    /// <summary>
    /// Stick or axis input with x as horizontal and y as vertical; z is always 0.
    /// </summary>
    Vector3 MoveDirInput;
    public float MoveSpeed;
    [HideInInspector]
    public string Value_InputMagnitude;
    [HideInInspector]
    public string Value_Input_H;
    [HideInInspector]
    public string Value_Input_V;
    [HideInInspector]
    public string Value_AimInput_H;
    [HideInInspector]
    public string Value_AimInput_V;
    /// <summary>
    /// These Is and IsVault strings are animator bool parameter names, except Value_WeaponNumber,
    /// which is a float name.
    /// </summary>
    public string IsVault;
    public string IsVault_Back;
    public string Is_Crouch;
    public string Is_Grenade;
    public string Is_Shoot;
    public string Is_Reload;
    public string Is_Hit1;
    public string Is_Hit2;
    public string Value_WeaponNumber;
    public string Is_Dead;
    
    public bool Is_NoInput;
    
    public float CameraEffectValue_X;
    /// <summary>
    /// Y and Z are the local height and depth that Update eases CameraPivot toward; crouching sets
    /// Y to 1.65 and standing sets it to 1.91.
    /// </summary>
    public float CameraEffectValue_Y;
    public float CameraEffectValue_Z;

    public GameObject[] PlayerMesh;
    /// <summary>
    /// 1 or 2, taken in Awake from the selected gun id; SetBtns uses it to pick the UI layout.
    /// </summary>
    public int SelectedWeaponType;
    /// <summary>
    /// Raw gun id used as a one-based index into Guns, so id 3 activates Guns[2].
    /// </summary>
    public int SelectedGunType;
    public GameObject[] AssaultGuns;
    public GameObject[] SniperGuns;
    public GameObject[] Guns;
    /// <summary>
    /// Look angle handed to FreeCameraLook when an auto-move arrives.
    /// </summary>
    public float _fFixedLookAngle;
    /// <summary>
    /// True from GotoNextWave until Update sees the agent reach its destination.
    /// </summary>
    public bool mb_CanAutoMove;
    /// <summary>
    /// While true, VaultMoveUP pushes the character each frame and holds PlayerState at Jumping.
    /// </summary>
    public bool Is_ValutMoveUp;
    /// <summary>
    /// Sign and scale of vault travel: 0.5 for a front vault and -0.5 for a back vault.
    /// </summary>
    public float MoveDirValue;
    /// <summary>
    /// Cleared by both crouch calls and set one second after CrouchCall_In by
    /// MakeTrueMoveFromCrouch.
    /// </summary>
    bool Is_CanMoveFromCrouch;
    /// <summary>
    /// 1 for a standing reload and 2 for a crouched one; ReloadCall_Out reads it to pick the state
    /// to return to.
    /// </summary>
    int RaloadFrom;
    bool Is_CanMoveFromValcunGun;
    /// <summary>
    /// The trigger object the player snapped to; its parent must hold the VulcanManager that the
    /// gun calls use.
    /// </summary>
    public GameObject TempVulcanGun;
    
    [Header(" ============== Movement Details ===================== ")]
    public Transform _tCurrentPos;
    public Transform _tRunPos;
    public Transform _tShootPos;
    /// <summary>
    /// Latch that lets a crouch point snap the player only once per visit; OnTriggerExit sets it
    /// back.
    /// </summary>
    public bool Is_AbleToCrouch = true;
    private bool Is_AbleToVulcanGun = true;

    #region --- StartUp ---
    void Awake()
    {
        // Assigned in Awake so that other scripts' Start methods can already use the singleton.
        TPS_Controls.myScript = this;

        // Ids above 10 give weapon type 2, so id 11 gives 2 and id 10 gives 1.
        if (StaticVariables.mi_SelectedGun > 10)
            this.SelectedWeaponType = 2;
        else
            this.SelectedWeaponType = 1;

        // Start indexes Guns with this minus one, so Guns must hold an entry for every id that can
        // be selected, and an id of 0 would index -1.
        this.SelectedGunType = StaticVariables.mi_SelectedGun;

        Debug.Log(string.Concat(new object[] { "---- GunType ::::", this.SelectedWeaponType, " ----- ID", StaticVariables.mi_SelectedGun }));
    }

    // Use this for initialization
    void Start()
    {
        // Only Android gets the touch layout; every other platform, the editor included, reads the
        // keyboard axes.
        if (Application.platform == RuntimePlatform.Android)
        {
            Controls = ControlsType.Mobile;
        }
        else
        {
            Controls = ControlsType.PC;
        }

        // The pivot's starting height and depth become the resting targets for Update's lerp.
        CameraEffectValue_Y = CameraPivot.transform.localPosition.y;
        CameraEffectValue_Z = CameraPivot.transform.localPosition.z;
        // Every gun is hidden first so that exactly the selected one is left active.
        for (int i = 0; i < Guns.Length; i++)
        {
            Guns[i].SetActive(false);
        }
        Guns[SelectedGunType - 1].SetActive(true);

        SetBtns();
    }

    /// <summary>
    /// Sets up the UI for the weapon type; any value other than 1 or 2 leaves the buttons as they
    /// were.
    /// </summary>
    private void SetBtns()
    {
        switch (SelectedWeaponType)
        {
            case 1:
                PlayAreaManager.myScript.Btn_Sniper.gameObject.SetActive(false);
                PlayAreaManager.myScript.SniperScope.gameObject.SetActive(false);
                PlayAreaManager.myScript.Btn_AssaultZoom.gameObject.SetActive(true);

                break;

            case 2:

                PlayAreaManager.myScript.Btn_Sniper.gameObject.SetActive(true);
                PlayAreaManager.myScript.Btn_AssaultZoom.gameObject.SetActive(false);
                PlayAreaManager.myScript.SniperScope.gameObject.SetActive(false);
                PlayAreaManager.myScript.Btn_Reload.gameObject.SetActive(false);

                PlayAreaManager.myScript.JoyStick_Fire.gameObject.SetActive(false);
                // A zero-length tween from 0 to 1 whose update and completion messages go to
                // LoadRing and SomethingHere on this object.
                iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 0, "delay", 0, "easetype", iTween.EaseType.linear, "onupdate", "LoadRing", "oncomplete", "SomethingHere", "oncompletetarget", this.gameObject));
                break;
        }
    }

    /// <summary>
    /// Ignored while a route is already running. Otherwise it faces the character at the target,
    /// starts the run animation and sets the agent's destination, and Update then calls AutoMove
    /// each frame until arrival.
    /// </summary>
    public void GotoNextWave()
    {
        if (!mb_CanAutoMove)
        {
            this.Character.transform.LookAt(this._tCurrentPos.transform);
            this.mb_CanAutoMove = true;
            PlayAreaManager.myScript.mg_BtnGetup.SetActive(false);
            this.CharacterAnim.GetComponent<Animator>().SetTrigger("RunTrigger");
            this.m_Agent.SetDestination(this._tCurrentPos.transform.position);
        }
    }

    #endregion

    #region --- Update ----
    // Update is called once per frame
    void Update()
    {
        if (!this.m_Agent.enabled)
        {
            return;
        }
        // In the At_LC and At_LF game states nothing moves, and the else branch zeroes the input.
        if ((GameManager.myScript.CurrentGameState != GameManager.GameStates.At_LC) && (GameManager.myScript.CurrentGameState != GameManager.GameStates.At_LF))
        {
            if (this.mb_CanAutoMove)
            {
                this.AutoMove();
                PlayAreaManager.myScript.Call_PlayArea(false);
            }
            // The arrival check runs in the same frame as AutoMove, and waits until the path is
            // computed.
            if (!this.m_Agent.pathPending && (this.m_Agent.remainingDistance <= 0f) && this.mb_CanAutoMove)
            {
                Debug.Log("---- Reached Point");
                PlayAreaManager.myScript.Call_PlayArea(true);
                this.mb_CanAutoMove = false;
                PlayAreaManager.myScript.mg_BtnGetup.SetActive(true);
                this.CharacterAnim.GetComponent<Animator>().SetTrigger("Idle");
                // On arrival the camera jumps to the shooting spot, and the run blend, touchpad
                // look values, look angle, pivot rotation and a 90 degree yaw are all reset.
                this.CameraHolder.gameObject.transform.position = this._tShootPos.position;
                this.CharacterAnim.GetComponent<Animator>().SetFloat(this.Value_Input_V, 0f);
                FreeCameraLook.myScript.Swipe_JoyStick2.GetComponent<TouchControlsKit.TCKTouchpad>().Value_X = 0f;
                FreeCameraLook.myScript.Swipe_JoyStick2.GetComponent<TouchControlsKit.TCKTouchpad>().Value_Y = 0f;
                FreeCameraLook.myScript.lookAngle = this._fFixedLookAngle;
                this.CameraPivot.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                this.Character.transform.eulerAngles = new Vector3(0f, 90f, 0f);
            }
            if (this.Controls == ControlsType.Mobile)
            {
                // While either vault bool is set, input is forced to zero so the stick cannot
                // steer or cancel the vault.
                if (!this.CharacterAnim.GetComponent<Animator>().GetBool(this.IsVault) && !this.CharacterAnim.GetComponent<Animator>().GetBool(this.IsVault_Back))
                {
                    this.MoveDirInput = new Vector3(this.Move_JoyStick.GetComponent<TouchControlsKit.TCKJoystick>().Value_X, this.Move_JoyStick.GetComponent<TouchControlsKit.TCKJoystick>().Value_Y, 0f);
                }
                else
                {
                    this.MoveDirInput = Vector3.zero;
                }
            }
            else if (this.Controls == ControlsType.PC)
            {
                if (!this.CharacterAnim.GetComponent<Animator>().GetBool(this.IsVault) && !this.CharacterAnim.GetComponent<Animator>().GetBool(this.IsVault_Back))
                {
                    this.MoveDirInput = new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), 0f);
                }
                else
                {
                    this.MoveDirInput = Vector3.zero;
                }
            }
            // Runs before locomotion so a vault in progress sets Jumping, which keeps the idle
            // check below from firing.
            this.VaultMoveUP();
            // All three crouch states skip the normal locomotion below. They leave through the
            // Is_CanMoveFromCrouch branch, which opens one second after CrouchCall_In, or at the
            // vulcan gun through the branch after it.
            if (((this.PlayerState != PlayerStates.Crouch) && (this.PlayerState != PlayerStates.CrouchReloading)) && (this.PlayerState != PlayerStates.CrouchFiring))
            {
                // A grenade throw freezes locomotion until GrenadeCall_Out1 or GrenadeCall_Out2
                // changes the state.
                if (this.PlayerState != PlayerStates.GrenadeThorwing)
                {
                    // Bands of the vertical input: y 0.05 first zeroes the blend and then walks
                    // forward, which sets it back to 0.6; y 0.5 walks; y 0.95 runs; y -0.3 walks
                    // backward. A y of exactly 0.9 matches no move branch.
                    if (this.MoveDirInput.y <= 0.1f)
                    {
                        this.CharacterAnim.GetComponent<Animator>().SetFloat(this.Value_InputMagnitude, 0f);
                        this.CharacterAnim.GetComponent<Animator>().SetFloat(this.Value_Input_H, 0f);
                    }
                    if ((this.MoveDirInput.y > 0f) && (this.MoveDirInput.y < 0.9f))
                    {
                        this.WalkForward();
                    }
                    if (this.MoveDirInput.y < -1E-05f)
                    {
                        this.WalkBackward();
                    }
                    if (this.MoveDirInput.y > 0.9f)
                    {
                        this.RunForward();
                    }
                    // Idle needs both axes to be exactly zero, so a stick held at x 0.3 and y 0
                    // keeps whatever state came before.
                    if (((((this.MoveDirInput.y == 0f) && (this.MoveDirInput.x == 0f)) && (((!this.Is_ValutMoveUp && (this.PlayerState != PlayerStates.Crouch)) && (this.PlayerState != PlayerStates.CrouchFiring)) && (this.PlayerState != PlayerStates.CrouchReloading))) && ((this.PlayerState != PlayerStates.Firing) && (this.PlayerState != PlayerStates.Reloading))))
                    {
                        this.PlayerState = PlayerStates.Idle;
                        this.CameraEffectValue_Z = 0.555f;
                    }
                }
            }
            else if (this.Is_CanMoveFromCrouch)
            {
                // Leaving cover is blocked while firing or reloading, even after the one-second
                // delay has passed.
                if (((this.PlayerState != PlayerStates.Reloading) && (this.PlayerState != PlayerStates.CrouchReloading)) && ((this.PlayerState != PlayerStates.Firing) && (this.PlayerState != PlayerStates.CrouchFiring)))
                {
                    // Crouch is left only by a walk-strength push between 0.4 and 0.9 or by any
                    // backward input; a full push of 0.9 or more keeps the player crouched.
                    if ((this.MoveDirInput.y > 0.4f) && (this.MoveDirInput.y < 0.9f))
                    {
                        this.CrouchCall_Out();
                        this.WalkForward();
                    }
                    if (this.MoveDirInput.y < -1E-05f)
                    {
                        this.WalkBackward();
                        this.CrouchCall_Out();
                    }
                }
            }
            else if ((this.Is_CanMoveFromValcunGun && VulcanManager.myScript.Is_VulcanActive) && ((this.PlayerState != PlayerStates.Reloading) && (this.PlayerState != PlayerStates.CrouchReloading) && (this.PlayerState != PlayerStates.Firing) && (this.PlayerState != PlayerStates.CrouchFiring)))
            {
                if ((this.MoveDirInput.y > 0.4f) && (this.MoveDirInput.y < 0.9f))
                {
                    this.VulcanGunCall_Out();
                    this.WalkForward();
                }
                // Backing off the gun stands the player up through CrouchCall_Out but calls no
                // walk method, so PlayerState is not changed here.
                if (this.MoveDirInput.y < -1E-05f)
                {
                    this.VulcanGunCall_Out();
                    this.CrouchCall_Out();
                }
            }
            // Aim pitch follows the camera tilt with the sign flipped, every frame and in every
            // state.
            this.CharacterAnim.GetComponent<Animator>().SetFloat(this.Value_AimInput_V, -this.PlayerCamera.GetComponentInParent<FreeCameraLook>().tiltAngle);
            // Moves the pivot a deltaTime times 2 share of the remaining gap each frame, about 3.3
            // percent at 60 fps, keeping its x.
            this.CameraPivot.transform.localPosition = Vector3.Lerp(CameraPivot.transform.localPosition, new Vector3(CameraPivot.transform.localPosition.x, CameraEffectValue_Y, CameraEffectValue_Z), Time.deltaTime * 2f);
        }
        else
        {
            this.MoveDirInput = Vector3.zero;
        }
    }

    #endregion
    #region --- Colliding ----
    /// <summary>
    /// Vaulting needs a Vault_Front tagged collider and a push above 0.25 forward or below -0.25
    /// backward. The bool guards stop repeated contacts from restarting a vault that is already
    /// running.
    /// </summary>
    void OnCollisionEnter(Collision Obj)
    {
        if (Obj.gameObject.tag == "Vault_Front")
        {
            if (((this.MoveDirInput.y > 0.25f) && !this.CharacterAnim.GetComponent<Animator>().GetBool(this.IsVault)))
            {
                MonoBehaviour.print("This is Jump Front Obstlce");
                this.CharacterAnim.GetComponent<Animator>().SetBool(this.IsVault, true);
                // The collider is parented to the spine bone so it follows the vault animation;
                // MakeVaultFalse puts it back after 1.1 seconds.
                this.CharCollider.transform.parent = this.SpineBone.transform;
                this.Is_ValutMoveUp = true;
                this.MoveDirValue = 0.5f;
                // Travel is 0.45 times MoveSpeed times 0.5 per second; with MoveSpeed 4 that is
                // 0.9 units per second, about 1 unit over the 1.1 second vault.
                base.Invoke("MakeVaultTrue", 0f);
                base.Invoke("MakeVaultFalse", 1.1f);
            }
            if (((this.MoveDirInput.y < -0.25f) && !this.CharacterAnim.GetComponent<Animator>().GetBool(this.IsVault_Back)))
            {
                MonoBehaviour.print("This is Jump Back Obstlce");
                this.CharacterAnim.GetComponent<Animator>().SetBool(this.IsVault_Back, true);
                this.Is_ValutMoveUp = true;
                this.CharCollider.transform.parent = this.SpineBone.transform;
                this.MoveDirValue = -0.5f;
                base.Invoke("MakeVaultTrue", 0f);
                base.Invoke("MakeVaultFalse", 1.1f);
            }
        }
    }

    /// <summary>
    /// Runs every frame the player stays inside a trigger, so a cover point takes effect as soon as
    /// the stick is released to exactly zero.
    /// </summary>
    void OnTriggerStay(Collider Obj)
    {
        
        if ((((this.PlayerState != PlayerStates.Jumping) && (Obj.gameObject.tag == "CrouchPoint")) && (this.Is_AbleToCrouch && (this.MoveDirInput.y == 0f))) && (this.MoveDirInput.x == 0f))
        {
            // Cleared before snapping so that later frames inside the same trigger do not call
            // CrouchCall_In again.
            this.Is_AbleToCrouch = false;
            this.Character.gameObject.transform.position = Obj.transform.position;

            CrouchCall_In();
        }
        else
        {
        }

        if ((((this.PlayerState != PlayerStates.Jumping) && (Obj.gameObject.tag == "VulcanGun_Point")) && (this.Is_AbleToVulcanGun && (this.MoveDirInput.y == 0f))) && (this.MoveDirInput.x == 0f))
        {
            this.Is_AbleToVulcanGun = false;
            this.Character.gameObject.transform.position = Obj.transform.position;
            // Kept so that VulcanGunCall_In and VulcanGunCall_Out can reach the VulcanManager on
            // this object's parent.
            TempVulcanGun = Obj.gameObject;
            VulcanGunCall_In();
        }
        else
        {
        }
    }

    void OnTriggerExit(Collider Obj)
    {
        // Leaving a cover point re-arms the latch and stands the player up.
        if ((Obj.gameObject.tag == "CrouchPoint") && !this.Is_AbleToCrouch)
        {
            this.Is_AbleToCrouch = true;
            this.CrouchCall_Out();
        }

        if (Obj.gameObject.tag == "VulcanGun_Point" && !this.Is_AbleToVulcanGun)
        {
        }
    }
    #endregion

    void MakeVaultTrue()
    {
        Is_ValutMoveUp = true;
    }

    /// <summary>
    /// Called every frame from Update; it does nothing unless a vault is in progress.
    /// </summary>
    void VaultMoveUP()
    {
        if (Is_ValutMoveUp)
        {
            this.PlayerState = PlayerStates.Jumping;
            MoveDir = Character.transform.TransformDirection(new Vector3(0f, 0f, 0.45f)) * MoveSpeed;
            Character.transform.Translate(MoveDirValue * MoveDir * Time.deltaTime, Space.World);
        }
    }

    /// <summary>
    /// Reparents the collider before resetting its local pose, so the zero position and identity
    /// rotation are relative to Character again.
    /// </summary>
    void MakeVaultFalse()
    {
        Is_ValutMoveUp = false;
        this.CharCollider.transform.parent = this.Character.transform;
        this.CharCollider.transform.localPosition = Vector3.zero;
        this.CharCollider.transform.localRotation = Quaternion.identity;
        this.CharacterAnim.GetComponent<Animator>().SetBool(this.IsVault, false);
        this.CharacterAnim.GetComponent<Animator>().SetBool(this.IsVault_Back, false);
    }

    /// <summary>
    /// Local input is turned into world space by the character's rotation. With MoveSpeed 4 and
    /// input (0.2, 0.5), that is a local (0.8, 0, 2) units per second.
    /// </summary>
    void WalkForward()
    {
        PlayerState = PlayerStates.Walking;
        // Zeroing the aim yaw undoes the 45 set by crouching and grenade exits.
        CharacterAnim.GetComponent<Animator>().SetFloat(Value_AimInput_H, 0);
        MoveDir = Character.transform.TransformDirection(new Vector3(MoveDirInput.x, 0, MoveDirInput.y)) * MoveSpeed;
        Character.transform.Translate(1 * MoveDir * Time.deltaTime, Space.World);

        CharacterAnim.GetComponent<Animator>().SetFloat(Value_InputMagnitude, 0.6f);
        CharacterAnim.GetComponent<Animator>().SetFloat(Value_Input_H, MoveDirInput.x);
        CharacterAnim.GetComponent<Animator>().SetFloat(Value_Input_V, MoveDirInput.y);

        CameraEffectValue_Z = 0.555f;

    }
    /// <summary>
    /// Moves exactly like WalkForward, with speed still scaled by y; only the animator magnitude of
    /// 0.8 and the state differ.
    /// </summary>
    void RunForward()
    {
        PlayerState = PlayerStates.Running;
        CharacterAnim.GetComponent<Animator>().SetFloat(Value_AimInput_H, 0);
        MoveDir = Character.transform.TransformDirection(new Vector3(MoveDirInput.x, 0, MoveDirInput.y)) * MoveSpeed;
        Character.transform.Translate(1 * MoveDir * Time.deltaTime, Space.World);

        CharacterAnim.GetComponent<Animator>().SetFloat(Value_InputMagnitude, 0.8f);
        CharacterAnim.GetComponent<Animator>().SetFloat(Value_Input_H, MoveDirInput.x);
        CharacterAnim.GetComponent<Animator>().SetFloat(Value_Input_V, MoveDirInput.y);

        CameraEffectValue_Z = 0.555f;
    }

    /// <summary>
    /// Both the input and the -0.5 factor negate, so the motion follows the input at half speed.
    /// With y -0.6 and MoveSpeed 4, the character moves back 1.2 units per second.
    /// </summary>
    void WalkBackward()
    {
        PlayerState = PlayerStates.Walking;
        CharacterAnim.GetComponent<Animator>().SetFloat(Value_AimInput_H, 0);
        MoveDir = Character.transform.TransformDirection(new Vector3(-MoveDirInput.x, 0, -MoveDirInput.y)) * MoveSpeed;
        Character.transform.Translate(-0.5f * MoveDir * Time.deltaTime, Space.World);

        CharacterAnim.GetComponent<Animator>().SetFloat(Value_InputMagnitude, 0.6f);
        CharacterAnim.GetComponent<Animator>().SetFloat(Value_Input_H, MoveDirInput.x);
        CharacterAnim.GetComponent<Animator>().SetFloat(Value_Input_V, MoveDirInput.y);
        // A Z target of 0 makes Update ease the camera pivot in while the player backs up.
        CameraEffectValue_Z = 0f;
    }

    /// <summary>
    /// Lowers the camera target to 1.65, turns the aim 45 degrees and springs the field of view to
    /// 30 over half a second.
    /// </summary>
    public void CrouchCall_In()
    {
        Is_CanMoveFromCrouch = false;
        PlayerState = PlayerStates.Crouch;
        CameraEffectValue_Y = 1.65f;
        CharacterAnim.GetComponent<Animator>().SetBool(Is_Crouch, true);
        CharacterAnim.GetComponent<Animator>().SetFloat(Value_AimInput_H, 45);
        // Crouch cannot be left for one second, which keeps the snap from being undone by input on
        // the very next frame.
        Invoke("MakeTrueMoveFromCrouch", 1f);
        CameraEffectValue_Z = 0f;
        iTween.ValueTo(gameObject, iTween.Hash("from", PlayerCamera.GetComponent<Camera>().fieldOfView, "to", 30, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.spring, "onupdate", "PlayerCamFOV", "oncomplete", "SomethingHere", "oncompletetarget", this.gameObject));
    } 
    /// <summary>
    /// Leaves PlayerState as it is; the Update callers follow it with a walk method that sets
    /// Walking.
    /// </summary>
    public void CrouchCall_Out()
    {
        Is_CanMoveFromCrouch = false;
        CameraEffectValue_Y = 1.91f;
        CharacterAnim.GetComponent<Animator>().SetBool(Is_Crouch, false);
        CharacterAnim.GetComponent<Animator>().SetFloat(Value_AimInput_H, 0);
        iTween.ValueTo(gameObject, iTween.Hash("from", PlayerCamera.GetComponent<Camera>().fieldOfView, "to", 45, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.spring, "onupdate", "PlayerCamFOV", "oncomplete", "SomethingHere", "oncompletetarget", this.gameObject));
    }

    void MakeTrueMoveFromCrouch()
    {
        Is_CanMoveFromCrouch = true;
    }

    /// <summary>
    /// The state must be read before it is overwritten below. A crouched throw returns to Crouch
    /// after 1 second, and any other throw returns to Running after 1.25 seconds.
    /// </summary>
    public void GrenadeCall_In(int Value)
    {
        if (this.PlayerState == PlayerStates.Crouch)
        {
            this.CharacterAnim.GetComponent<Animator>().SetFloat(this.Value_AimInput_H, 0f);
            base.Invoke("GrenadeCall_Out2", 1f);
        }
        else
        {
            base.Invoke("GrenadeCall_Out1", 1.25f);
        }
        this.CharacterAnim.GetComponent<Animator>().SetBool(this.Is_Grenade, true);
        this.PlayerState = PlayerStates.GrenadeThorwing;

        // 1 throws a grenade and 2 a fire bottle; any other value only plays the animation.
        if (Value == 1)
        {
            GrenadeManager.myScript.GrenadeActivate();
        }
        else if (Value == 2)
        {
            FireBottleManager.myScript.FireBottleActivate();
        }
    }
    public void GrenadeCall_Out1()
    {
        this.CharacterAnim.GetComponent<Animator>().SetBool(this.Is_Grenade, false);
        this.CharacterAnim.GetComponent<Animator>().SetFloat(this.Value_AimInput_H, 0f);
        // Sets Running whatever the player was doing before the throw.
        this.PlayerState = PlayerStates.Running;
    }
    public void GrenadeCall_Out2()
    {
        this.CharacterAnim.GetComponent<Animator>().SetBool(this.Is_Grenade, false);
        this.CharacterAnim.GetComponent<Animator>().SetFloat(this.Value_AimInput_H, 45f);
        this.PlayerState = PlayerStates.Crouch;
    }

    public void PlayerFireCall_In()
    {
        this.CharacterAnim.GetComponent<Animator>().SetBool(this.Is_Shoot, true);
        this.CharacterAnim.GetComponent<Animator>().SetFloat(this.Value_WeaponNumber, WeaponManger.myScript.WeaponType);

        // Removes the first iTween on this object so a running FOV or aim tween does not compete
        // with the one started below.
        if (this.gameObject.GetComponent<iTween>() != null)
        {
            Destroy(this.gameObject.GetComponent<iTween>());
        }
        // Crouched fire keeps the current field of view; standing fire narrows it to 20 when
        // zoomed and 40 otherwise.
        if ((this.PlayerState == PlayerStates.Crouch) || (this.PlayerState == PlayerStates.CrouchFiring))
        {
            this.PlayerState = PlayerStates.CrouchFiring;
        }
        else
        {
            this.PlayerState = PlayerStates.Firing;
            if (PlayAreaManager.myScript._zoomStatus)
            {
                iTween.ValueTo(this.gameObject, iTween.Hash(new object[] { "from", this.PlayerCamera.GetComponent<Camera>().fieldOfView, "to", 20, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.spring, "onupdate", "PlayerCamFOV", "oncomplete", "SomethingHere", "oncompletetarget", base.gameObject }));

            }
            else
            {
                iTween.ValueTo(this.gameObject, iTween.Hash(new object[] { "from", this.PlayerCamera.GetComponent<Camera>().fieldOfView, "to", 40, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.spring, "onupdate", "PlayerCamFOV", "oncomplete", "SomethingHere", "oncompletetarget", base.gameObject }));
            }
        }
        this.CharacterAnim.GetComponent<Animator>().SetFloat(this.Value_AimInput_H, 0f);
    }

    /// <summary>
    /// Leaving any state other than CrouchFiring or Firing only clears the shoot bool.
    /// </summary>
    public void PlayerFireCall_Out()
    {
        CharacterAnim.GetComponent<Animator>().SetBool(Is_Shoot, false);
        if (PlayerState == PlayerStates.CrouchFiring)
        {
            PlayerState = PlayerStates.Crouch;
            // Firing zeroed the aim yaw. Setting 0.01 before the delayed tween back to 45 starts
            // means a repeat call sees a non-zero value and does not start a second tween.
            if (CharacterAnim.GetComponent<Animator>().GetFloat(Value_AimInput_H) == 0)
            {
               
                CharacterAnim.GetComponent<Animator>().SetFloat(Value_AimInput_H, 0.01f);
                iTween.ValueTo(gameObject, iTween.Hash("from", 0.01, "to", 45, "time", 0.5, "delay", 0.25, "easetype", iTween.EaseType.spring, "onupdate", "AimAngleSet", "oncomplete", "SomethingHere", "oncompletetarget", this.gameObject));
            }
          iTween.ValueTo(gameObject, iTween.Hash("from", PlayerCamera.GetComponent<Camera>().fieldOfView, "to", 30, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.spring, "onupdate", "PlayerCamFOV", "oncomplete", "SomethingHere", "oncompletetarget", this.gameObject));
        }
        else if (this.PlayerState == PlayerStates.Firing)
        {
            if (PlayAreaManager.myScript._zoomStatus)
            {
                Debug.Log("---- Fire Out in Zoom");
                // Zoom targets of 25 and 45 match ZoomInCam and ZoomOutCam, so the view returns to
                // the zoom level the player picked.
                iTween.ValueTo(gameObject, iTween.Hash("from", PlayerCamera.GetComponent<Camera>().fieldOfView, "to", 25, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.spring, "onupdate", "PlayerCamFOV", "oncomplete", "SomethingHere", "oncompletetarget", this.gameObject));
            }
            else
            {
                Debug.Log("---- Fire Out in ZoomOut");
                iTween.ValueTo(gameObject, iTween.Hash("from", PlayerCamera.GetComponent<Camera>().fieldOfView, "to", 45, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.spring, "onupdate", "PlayerCamFOV", "oncomplete", "SomethingHere", "oncompletetarget", this.gameObject));

            }
            PlayerState = PlayerStates.Idle;
        }
    }
    /// <summary>
    /// Clears Is_OnFireButton and the shoot bool so firing stops during the reload; a Value other
    /// than 1 or 2 leaves PlayerState unchanged.
    /// </summary>
    public void ReloadCall_In(int Value)
    {
        MonoBehaviour.print("Reload Here ");
        this.RaloadFrom = Value;
        this.CharacterAnim.GetComponent<Animator>().SetBool(this.Is_Reload, true);
        PlayAreaManager.myScript.Is_OnFireButton = false;
        this.CharacterAnim.GetComponent<Animator>().SetBool(this.Is_Shoot, false);
        iTween.ValueTo(gameObject, iTween.Hash("from", PlayerCamera.GetComponent<Camera>().fieldOfView, "to", 45, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.spring, "onupdate", "PlayerCamFOV", "oncomplete", "SomethingHere", "oncompletetarget", this.gameObject));
        if (this.RaloadFrom == 1)
        {
            this.PlayerState = PlayerStates.Reloading;
            MonoBehaviour.print("Am Here For-------RELOADING");
        }
        else if (this.RaloadFrom == 2)
        {
            this.PlayerState = PlayerStates.CrouchReloading;
            MonoBehaviour.print("Am Here For-------CROUCH RELOADING");
        }
        base.Invoke("ReloadCall_Out", 1f);
    }

    /// <summary>
    /// Invoked one second after ReloadCall_In; a standing reload returns to Walking and a crouched
    /// one returns to Crouch.
    /// </summary>
    public void ReloadCall_Out()
    {
        if (this.RaloadFrom == 1)
        {
            this.PlayerState = PlayerStates.Walking;
        }
        else if (this.RaloadFrom == 2)
        {
            this.PlayerState = PlayerStates.Crouch;
        }
        this.CharacterAnim.GetComponent<Animator>().SetBool(this.Is_Reload, false);
        // Refills the magazine on the active gun, the same one Start and SelectedGunType chose.
        myScript.Guns[myScript.SelectedGunType - 1].GetComponent<WeaponManger>().MagazineFill();
        // Firing resumes without a new press if the fire button is still held.
        if (PlayAreaManager.myScript.Is_FireBtnPressd)
        {
            PlayAreaManager.myScript.Is_OnFireButton = true;
        }
    }


    /// <summary>
    /// Update target named as the onupdate string in PlayerFireCall_Out's tween; renaming it would
    /// break that call.
    /// </summary>
    public void AimAngleSet(float Value)
    {
        CharacterAnim.GetComponent<Animator>().SetFloat(Value_AimInput_H, Value);
    }

    /// <summary>
    /// Every field-of-view tween in this class calls this by name once per step.
    /// </summary>
    public void PlayerCamFOV(float Value)
    {
        PlayerCamera.GetComponent<Camera>().fieldOfView = Value;
    }


    /// <summary>
    /// Hides the player's camera, gun and meshes while the gun is manned, and lets the player leave
    /// one second later through Update.
    /// </summary>
    public void VulcanGunCall_In()
    {
        Is_CanMoveFromValcunGun = false;
        // Manning the gun is a crouch state, so Update's stick check reaches the branch that
        // leaves the gun.
        PlayerState = PlayerStates.Crouch;
        Invoke("MakeTrueMoveFromVulcanGun", 1f);
        PlayerCamera.GetComponent<Camera>().enabled = false;
        TempVulcanGun.transform.parent.GetComponent<VulcanManager>().ActivateVulcan();
        Guns[SelectedGunType - 1].gameObject.SetActive(false);
        // Each entry is checked for a MeshRenderer first and then a SkinnedMeshRenderer; entries
        // with neither are left as they are.
        for (int i = 0; i < PlayerMesh.Length; i++)
        {
            if (PlayerMesh[i].GetComponent<MeshRenderer>() != null)
            {
                PlayerMesh[i].GetComponent<MeshRenderer>().enabled = false;
            }
            else if (PlayerMesh[i].GetComponent<SkinnedMeshRenderer>() != null)
            {
                PlayerMesh[i].GetComponent<SkinnedMeshRenderer>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Reverses VulcanGunCall_In but does not change PlayerState or Is_CanMoveFromValcunGun.
    /// </summary>
    public void VulcanGunCall_Out()
    {
        PlayerCamera.GetComponent<Camera>().enabled = true;
        TempVulcanGun.transform.parent.GetComponent<VulcanManager>().DeactivateVulcan();
        Guns[SelectedGunType - 1].gameObject.SetActive(true);
        for (int i = 0; i < PlayerMesh.Length; i++)
        {
            if (PlayerMesh[i].GetComponent<MeshRenderer>() != null)
            {
                PlayerMesh[i].GetComponent<MeshRenderer>().enabled = true;
            }
            else if (PlayerMesh[i].GetComponent<SkinnedMeshRenderer>() != null)
            {
                PlayerMesh[i].GetComponent<SkinnedMeshRenderer>().enabled = true;
            }
        }
    }

    public void MakeTrueMoveFromVulcanGun()
    {
        Is_CanMoveFromValcunGun = true;
    }

    /// <summary>
    /// Sets the field of view at once with no tween and drops the touchpad sensitivity from 2 to
    /// 0.5 for finer aiming. The fire stick replaces the move stick.
    /// </summary>
    public void SniperCall_In()
    {
        PlayerCamera.GetComponent<Camera>().fieldOfView = 5f;
        SwipeJoyStick.GetComponent<TouchControlsKit.TCKTouchpad>().sensitivity = 0.5f;
        PlayAreaManager.myScript.SniperScope.gameObject.SetActive(true);
        PlayAreaManager.myScript.JoyStick_Movement.gameObject.SetActive(false);
        PlayAreaManager.myScript.JoyStick_Fire.gameObject.SetActive(true);
        PlayAreaManager.myScript.Btn_Grenade.gameObject.SetActive(false);
        PlayAreaManager.myScript.Btn_FireBottle.gameObject.SetActive(false);

    }
    public void SniperCall_Out()
    {
        // Restores a view of 60 and a sensitivity of 2, then brings back movement and the throw
        // buttons.
        PlayerCamera.GetComponent<Camera>().fieldOfView = 60f;
        SwipeJoyStick.GetComponent<TouchControlsKit.TCKTouchpad>().sensitivity = 2f;
        PlayAreaManager.myScript.SniperScope.gameObject.SetActive(false);
        PlayAreaManager.myScript.JoyStick_Movement.gameObject.SetActive(true);

        PlayAreaManager.myScript.JoyStick_Fire.gameObject.SetActive(false);
        PlayAreaManager.myScript.Btn_Grenade.gameObject.SetActive(true);
        PlayAreaManager.myScript.Btn_FireBottle.gameObject.SetActive(true);

    }

    /// <summary>
    /// 1 and 2 choose the hit reaction; both bools are cleared together half a second later,
    /// whatever the value.
    /// </summary>
    public void HitCall_IN(int HitValue)
    {
        if (HitValue == 1)
        {
            this.CharacterAnim.GetComponent<Animator>().SetBool(this.Is_Hit1, true);
        }
        else if (HitValue == 2)
        {
            this.CharacterAnim.GetComponent<Animator>().SetBool(this.Is_Hit2, true);
        }
        base.Invoke("HitCall_OUT", 0.5f);
    }
    public void HitCall_OUT()
    {
        this.CharacterAnim.GetComponent<Animator>().SetBool(this.Is_Hit1, false);
        this.CharacterAnim.GetComponent<Animator>().SetBool(this.Is_Hit2, false);
    }

    /// <summary>
    /// Only sets the state and the animator bool; nothing else is stopped here.
    /// </summary>
    public void DeadCall_In()
    {
        PlayerState = PlayerStates.Dead;
        CharacterAnim.GetComponent<Animator>().SetBool(Is_Dead, true);
    }

    /// <summary>
    /// Called every frame during a route. If a SniperManager exists, sniper mode is turned off on
    /// each of those frames.
    /// </summary>
    void AutoMove()
    {
        if (SniperManager.myScript)
        {
            SniperManager.myScript.SniperDeactivate();
            TPS_Controls.myScript.SniperCall_Out();
            PlayAreaManager.myScript.Is_AtSniperMode = false;
        }
        this.PlayerState = PlayerStates.Running;

        // The camera holder slides toward the run spot at 5 units per second.
        this.CameraHolder.transform.position = Vector3.MoveTowards(this.CameraHolder.transform.position, this._tRunPos.position, 5f * Time.deltaTime);
        // The Slerp factor is 50 times deltaTime, about 0.83 at 60 fps; Vector3.Slerp clamps it to
        // 1 below 50 fps, so the rotation snaps.
        this.CameraHolder.transform.eulerAngles = Vector3.Slerp(this.CameraHolder.transform.eulerAngles, this._tRunPos.eulerAngles, 50f * Time.deltaTime);
        this.CharacterAnim.GetComponent<Animator>().SetFloat(this.Value_Input_V, 1f);
    }

    #region --- Click events ---
    /// <summary>
    /// A quick linear 0.25 second zoom to 25, called from UI buttons.
    /// </summary>
    public void ZoomInCam()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", PlayerCamera.GetComponent<Camera>().fieldOfView, "to", 25, "time", 0.25, "delay", 0, "easetype", iTween.EaseType.linear, "onupdate", "PlayerCamFOV", "oncomplete", "SomethingHere", "oncompletetarget", this.gameObject));
    }

    public void ZoomOutCam()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", PlayerCamera.GetComponent<Camera>().fieldOfView, "to", 45, "time", 0.25, "delay", 0, "easetype", iTween.EaseType.linear, "onupdate", "PlayerCamFOV", "oncomplete", "SomethingHere", "oncompletetarget", this.gameObject));

    }
    #endregion
    /// <summary>
    /// Start chooses the value from the platform.
    /// </summary>
    public enum ControlsType
    {
        PC,
        Mobile
    }

    public enum PlayerStates
    {
        Idle,
        Walking,
        Running,
        Firing,
        CrouchFiring,
        CrouchReloading,
        /// <summary>
        /// VaultMoveUP sets this for the length of a vault, and the trigger handlers will not snap
        /// to cover while it is set.
        /// </summary>
        Jumping,
        Crouch,
        GrenadeThorwing,
        Reloading,
        Hit,
        Dead
    }
}
