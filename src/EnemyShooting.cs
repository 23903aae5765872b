/*
 * Drives one enemy's combat behaviour from the state held in its EnemyStatus component. Each
 * frame, Update compares the current state with the previous one. On a change it runs that state's
 * entry actions once: stopping the NavMeshAgent, starting or cancelling the repeating ShootPlayer
 * invoke, polling crouch points, or starting the grenade and alert timers. Coroutines and invoked
 * methods later move the state on (to CrouchFire, G_StndFire, G_Throw or a reload state), and the
 * next Update treats that as a new change. Every frame it also copies the state into the animator,
 * runs the sight check while the state's value is 0, and turns the enemy toward the player in
 * firing states.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class EnemyShooting : MonoBehaviour {
    /// <summary>
    /// Each enemy's Awake overwrites this, so it refers to whichever enemy woke last.
    /// </summary>
    public static EnemyShooting myScript;
    public GameObject Fire_Particle;
    public Transform player;
    Transform LookAt_Obj;       
    public Transform Bullet_Pos;
    EnemyStatus EnemyStatus_Script;
    EnemyPatrol EnemyPatrol_Script;
    Enemy_GranedeManager EnemyG_Script;        
    public float Sight_Distance;
    public float Height_Damp;
    public float ReloadTime;    
    public float CrouchTime;
    public float AlertTime;     
    public float ShootInitialDelay;
    public float Time_Btwn_Shots_Minval;
    public float Time_Btwn_Shots_Maxval;
    public float Throw_Delay;    
    float Enemy_FOV_Angle;
    public float Enemy_DetectAngle;
    float Enemy_Player_Dist;
    float Normval;
    /// <summary>
    /// NormalizeSpeed maps agent speed onto the range from Minvel (0 unless set) to Maxvel.
    /// </summary>
    float Maxvel=1f;
    float Minvel;
    int Layer_mask;
    int Counter=2;
    public int BeforeHurtstate;
    public bool Is_Throw=true;    
    Vector3 TargetDir;
    /// <summary>
    /// Lets Update start ChngetoG_Thow only once; the coroutine sets the flag back to true after
    /// its Throw_Delay wait.
    /// </summary>
    bool onceflag = true;
    Animator EnemyAnimator;
    public int HurtValue;
    GameObject _fireEffect;
    public float Player_Offset;
    public float Min_ThrowDist;
    public float Max_ThrowDist;
    float Dist_bw_Player;
    public float DamageHighRange;
    /// <summary>
    /// Chosen when the enemy enters Run, then read by every CheckCrouchpoints poll.
    /// </summary>
    int CrouchPointIndex;
    void Awake()
    {
        myScript = this; 
        // Requires an object tagged Player to exist at Awake, since FindGameObjectWithTag returns
        // null otherwise and reading .transform would throw.
        player = GameObject.FindGameObjectWithTag("Player").transform;         
        EnemyAnimator = GetComponentInChildren<Animator>();  
        EnemyStatus_Script = GetComponent<EnemyStatus>();
        EnemyPatrol_Script = GetComponent<EnemyPatrol>();
        EnemyG_Script = GetComponent<Enemy_GranedeManager>();        
        // Investigate's linecast only meets colliders on these layers, so the player counts as
        // seen only if its collider tagged Player sits on one of them.
        Layer_mask = LayerMask.GetMask("Guns","Enemy","Barrier");                
        // Seeding the previous state with the current one means Update sees no change on the first
        // frame, so the starting state's entry actions are not run. The cast relies on PrevState
        // and EnemyState sharing numeric values.
        EnemyStatus_Script.PreviousEnemyState = (EnemyStatus.PrevState)EnemyStatus_Script.CurrentEnemyState;
        // A zero from the inspector is treated as unset, which gives a default throw window of 10
        // to 30 units.
        if (Min_ThrowDist == 0) {
            Min_ThrowDist = 10f;
        }
        if (Max_ThrowDist == 0) {
            Max_ThrowDist = 30f;
        }
    }
    void NormalizeSpeed()
    {
        // With Minvel 0 and Maxvel 1, an agent speed of 0.6 gives an animator speed of 0.6. A
        // stopped agent gives 0, which falls back to speed 1.
        Normval = 1f * (EnemyPatrol_Script.Agent.velocity.magnitude - Minvel) / (Maxvel - Minvel);
        if(Normval>0f)
           EnemyAnimator.speed =Normval;
        else
           EnemyAnimator.speed=1f;                    
    }    
    /// <summary>
    /// Lets other scripts stop the repeating shots that Update starts on entering a firing state.
    /// </summary>
    public void CancelShootInvoke()
    {
        CancelInvoke("ShootPlayer");
    }    
    // Update is called once per frame
    void Update()
    {
      // Reads Dist_bw_Player before the next line refreshes it, so this check uses last frame's
      // distance.
      if(EnemyStatus_Script.CurrentEnemyState ==EnemyStatus.EnemyState.G_StndFire && Dist_bw_Player>10f && onceflag)
     {
          StartCoroutine("ChngetoG_Thow");
          Debug.Log("INSIDEEEEEEEEE SFFFFFFFF");
          onceflag=false;
     }
        Dist_bw_Player = Vector3.Distance(player.transform.position, transform.position);
        if ((int)EnemyStatus_Script.PreviousEnemyState != (int)EnemyStatus_Script.CurrentEnemyState)
        {
            // TempState keeps the state being left, as a TmpState with the same numbering.
            EnemyStatus_Script.TempState = (EnemyStatus.TmpState)EnemyStatus_Script.PreviousEnemyState;
            if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.NormalDeath || EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.HeadshotDeath)
            {
                // The dead enemy leaves the wave list before checkEnemies runs. Then
                // MakingAlertEnemy is called once for each remaining enemy whose state is Idle or
                // value 0.
                Level_Info.myScript.Enemies_in_Wave.Remove(this.gameObject);
                Level_Info.myScript.checkEnemies();
                foreach (GameObject Enemies in Level_Info.myScript.Enemies_in_Wave)
                {
                    if (Enemies != null && Enemies.GetComponent<EnemyStatus>() != null)
                    {
                        Debug.Log("ALL STATES" + Enemies.GetComponent<EnemyStatus>().CurrentEnemyState);
                        if (Enemies.GetComponent<EnemyStatus>().CurrentEnemyState == EnemyStatus.EnemyState.Idle || (int)Enemies.GetComponent<EnemyStatus>().CurrentEnemyState == 0)
                        {
                            Level_Info.myScript.MakingAlertEnemy();
                        }
                    }                   
                }

            }

            // After AlertTime, AlertWaitTime moves every wave member to its NextEnemyState and
            // resumes this agent.
            if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.Alert)
            {
                Debug.Log("INSIDE ALERT STATE" + gameObject.name);
                EnemyPatrol_Script.Agent.Stop();
                StartCoroutine(AlertWaitTime());
            }
            // Setting the destination to its own position and stopping holds the enemy in place.
            // Cancelling first keeps one ShootPlayer schedule. The interval is drawn once per
            // entry: with min 0.5 and max 1.5 it might be 0.9 s for the whole stay in this state.
            if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.StandandFire || EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.CrouchFire || EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.CrouchHit)
            {
                EnemyPatrol_Script.Agent.destination = transform.position;
                EnemyPatrol_Script.Agent.Stop();
                CancelInvoke("ShootPlayer");
                InvokeRepeating("ShootPlayer", ShootInitialDelay, Random.Range(Time_Btwn_Shots_Minval, Time_Btwn_Shots_Maxval));
                EnemyPatrol_Script.Cancel_Goto_Invoke();
                Debug.Log("INVOKE CANCEL Requesttttt");
            }
            if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.G_Run)
            {
                Debug.Log("Enemy Waiting--- === and=== EnemyName---" + name);
                // Polls every 0.01 s until CheckCrouchpoints_for_G_Run reaches the first crouch
                // point and cancels itself.
                InvokeRepeating("CheckCrouchpoints_for_G_Run", 0.01f, 0.01f);
            }
            if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.G_StndFire)
            {
                 Debug.Log("INSIDEEEEEEEEE SFFFFFFFF");
                 CancelInvoke("ShootPlayer");
                                  
                  InvokeRepeating("ShootPlayer", ShootInitialDelay, Random.Range(Time_Btwn_Shots_Minval, Time_Btwn_Shots_Maxval));
                  // The throw checks run by name, so this stops any pending one, the one Update may
                  // have started this frame too, before it starts another.
                  StopCoroutine("ChngetoG_Thow");
                 StartCoroutine("ChngetoG_Thow");
                 EnemyPatrol_Script.Agent.Stop();
                 EnemyPatrol_Script.Agent.destination = transform.position;

            }
            if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.StandFireforFR)
            {
                CancelInvoke("ShootPlayer");
                InvokeRepeating("ShootPlayer", ShootInitialDelay, Random.Range(Time_Btwn_Shots_Minval, Time_Btwn_Shots_Maxval));
            }
            if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.FiretoRun)
            {
                CancelInvoke("ShootPlayer");
            }
            if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.Run)
            {
                CancelInvoke("ShootPlayer");
                // One crouch point is picked per Run, and the poll heads for it until arrival.
                CrouchPointIndex = Random.Range(0, EnemyPatrol_Script.CrouchPoints.Length);
                CancelInvoke("CheckCrouchpoints");
                InvokeRepeating("CheckCrouchpoints", 0.01f, 0.01f);
            }
            // Stops moving and shooting while the throw plays. DelayForG_StndFire then returns the
            // enemy to G_StndFire after 2 s.
            if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.G_Throw)
            {
                EnemyPatrol_Script.Agent.Stop();
                EnemyPatrol_Script.Agent.destination = transform.position;
                CancelInvoke("ShootPlayer");
              
                StopCoroutine(DelayForG_StndFire());
                StartCoroutine(DelayForG_StndFire());
            }
            // Recorded last, so each state's entry actions above run once per change.
            EnemyStatus_Script.PreviousEnemyState = (EnemyStatus.PrevState)EnemyStatus_Script.CurrentEnemyState;
        }
        // Checked every frame, not only on change. It cancels the invokes on this, the patrol and
        // the status components, holds the agent and stops every coroutine on this script.
        if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.NormalDeath || EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.CrouchDeath || EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.HeadshotDeath || EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.CrouchHeadshot)
        {
            EnemyPatrol_Script.Cancel_Goto_Invoke();
            CancelInvoke();
            EnemyPatrol_Script.CancelInvoke();
             EnemyStatus_Script.CancelInvoke();
            EnemyPatrol_Script.Agent.Stop();
            EnemyPatrol_Script.Agent.destination = transform.position;
            CancelInvoke("ShootPlayer");
            StopAllCoroutines();
        }        
        // AnimCount carries the state's numeric value, so the animator's transitions must use the
        // same numbering as EnemyState.
        EnemyAnimator.SetInteger("AnimCount",(int)EnemyStatus_Script.CurrentEnemyState);

        if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.StandandFire || EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.G_StndFire)
        {
            // Cancelled every frame while in these states, not only on entry.
            EnemyPatrol_Script.Cancel_Goto_Invoke();
        }
        // While the state's numeric value is 0, the sight check runs every frame.
        if ((int)EnemyStatus_Script.CurrentEnemyState == 0)
            Investigate();

        if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.StandandFire || EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.CrouchFire || EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.Crouch || EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.StandFireforFR || EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.G_StndFire||EnemyStatus_Script.CurrentEnemyState ==EnemyStatus.EnemyState.G_Throw)
        {
            // Uses the enemy's own height as the target, so it turns only about the vertical axis
            // and never tilts.
            Vector3 lookPos = player.transform.position;
            lookPos.y = transform.position.y;
            transform.LookAt(lookPos);
        }               
    }
    /// <summary>
    /// Always heads for CrouchPoints[0], reissuing the destination on each 0.01 s poll. On arrival
    /// it switches to G_StndFire and cancels its own poll, and Update then starts firing and the
    /// throw timer.
    /// </summary>
    public void CheckCrouchpoints_for_G_Run()
    {
        if (EnemyPatrol_Script.CrouchPoints.Length != 0)
        {
            EnemyPatrol_Script.Agent.SetDestination(EnemyPatrol_Script.CrouchPoints[0].transform.position);
            // Arrival waits for the path, and counts within the agent's stopping distance.
            if (!EnemyPatrol_Script.Agent.pathPending && EnemyPatrol_Script.Agent.remainingDistance <= EnemyPatrol_Script.Agent.stoppingDistance)
            {
                EnemyStatus_Script.CurrentEnemyState = EnemyStatus.EnemyState.G_StndFire;
                EnemyPatrol_Script.Agent.Stop();
                CancelInvoke("EnemyPatrol_Script.GotoNextPoint");
                CancelInvoke("CheckCrouchpoints_for_G_Run");
            }
        }
       
    }
    /// <summary>
    /// After 2 s it sets G_StndFire. Update sees this as a new entry, so it restarts ShootPlayer
    /// and the throw timer.
    /// </summary>
    IEnumerator DelayForG_StndFire()
    {
        yield return new WaitForSeconds(2f);
        EnemyStatus_Script.CurrentEnemyState = EnemyStatus.EnemyState.G_StndFire;
        StopCoroutine("ChngetoG_Thow");
        Is_Throw = true;
    }
    /// <summary>
    /// Waits Throw_Delay and re-arms onceflag. It then switches to G_Throw only if the player is
    /// alive and the distance lies strictly inside the window. With defaults 10 and 30, 25 units
    /// throws, while 8 or 30 stays in G_StndFire. The grenade fires only when both ready flags are
    /// set, but the state still becomes G_Throw.
    /// </summary>
    IEnumerator ChngetoG_Thow()
    {
        Debug.Log(" DelayForG_StndFire Satrteddddd");
        yield return new WaitForSeconds(Throw_Delay);
        onceflag=true;
        if (PlayerManager.myScript.PlayerHealth > 0 && Dist_bw_Player > Min_ThrowDist & Dist_bw_Player < Max_ThrowDist)
        {            
            EnemyStatus_Script.CurrentEnemyState = EnemyStatus.EnemyState.G_Throw;
            if (EnemyG_Script.Is_GrenadeReady && EnemyG_Script.Is_PetrolBombReady)
            {
                EnemyG_Script.Enemy_GrenadeActivate();
            }
            StopCoroutine(ChngetoG_Thow());
        }

    }
    public void CheckCrouchpoints()
    {
        Debug.Log("CheckCrouchpoints Invoke started");
        if (EnemyPatrol_Script.CrouchPoints.Length != 0)
        {
            // The destination is reissued on every poll toward the point chosen when Run began.
            EnemyPatrol_Script.Agent.SetDestination(EnemyPatrol_Script.CrouchPoints[CrouchPointIndex].transform.position);
            if (!EnemyPatrol_Script.Agent.pathPending && EnemyPatrol_Script.Agent.remainingDistance <= EnemyPatrol_Script.Agent.stoppingDistance)
            {
                // Update sees CrouchFire as a new state and starts the repeating shots.
                EnemyStatus_Script.CurrentEnemyState = EnemyStatus.EnemyState.CrouchFire;
                EnemyPatrol_Script.Agent.Stop();
                Debug.Log("CROUCHING");
                CancelInvoke("EnemyPatrol_Script.GotoNextPoint");
                CancelInvoke("CheckCrouchpoints");
            }
        }
    }
    /// <summary>
    /// After AlertTime, each wave member that has an EnemyStatus, including this one, takes its
    /// NextEnemyState. That cast relies on matching numeric values.
    /// </summary>
    IEnumerator AlertWaitTime()
    {        
        yield return new WaitForSeconds(AlertTime);
        foreach (GameObject Enemies in Level_Info.myScript.Enemies_in_Wave) {
            if (Enemies.GetComponent<EnemyStatus>() != null) {
                Enemies.GetComponent<EnemyStatus>().CurrentEnemyState = (EnemyStatus.EnemyState)Enemies.GetComponent<EnemyStatus>().NextEnemyState;
            }
        }
        EnemyPatrol_Script.Agent.Resume();
        StopCoroutine("AlertWaitTime");
    }
    /// <summary>
    /// Detection needs four things: the player in front (positive dot product), within
    /// Sight_Distance, under Enemy_DetectAngle from forward, and a linecast whose first masked hit
    /// is tagged Player. With a detect angle of 45, a player 30 degrees off forward passes the
    /// angle test.
    /// </summary>
    public void Investigate()
    {
        // These rays are drawn only for viewing in the editor and take no part in detection. They
        // cover forward and about 45, 14 and 76 degrees to each side.
        Debug.DrawRay(transform.position + Vector3.up * Height_Damp, transform.forward * Sight_Distance, Color.green);
        RaycastHit hitinfo;
        Debug.DrawRay(transform.position + Vector3.up * Height_Damp, (transform.forward + transform.right).normalized  * Sight_Distance, Color.green);
        Debug.DrawRay (transform.position + Vector3.up * Height_Damp, (transform.forward - transform.right).normalized * Sight_Distance, Color.green);
        Debug.DrawRay  (transform.position + Vector3.up * Height_Damp, (transform.forward + transform.right / 4).normalized * Sight_Distance, Color.green);
        Debug.DrawRay  (transform.position + Vector3.up * Height_Damp, (transform.forward - transform.right/4).normalized * Sight_Distance, Color.green);
        Debug.DrawRay (transform.position + Vector3.up * Height_Damp, (transform.forward + transform.right*4).normalized * Sight_Distance, Color.green);
        Debug.DrawRay (transform.position + Vector3.up * Height_Damp, (transform.forward - transform.right*4).normalized * Sight_Distance, Color.green);
        TargetDir = (player.transform.position - transform.position).normalized;
       
        if (Vector3.Dot(TargetDir, transform.forward) > 0)
        {

            Enemy_Player_Dist = Vector3.Distance(player.transform.position, transform.position);
           

            if (Enemy_Player_Dist <= Sight_Distance)
            {
                Enemy_FOV_Angle = Vector3.Angle(TargetDir, transform.forward);
                
                  if (Enemy_FOV_Angle < Enemy_DetectAngle)
                  {
                    // Runs from eye height to the same height above the player's pivot.
                    if (Physics.Linecast(transform.position + Vector3.up * Height_Damp, player.transform.position + Vector3.up * Height_Damp, out hitinfo, Layer_mask))
                    {
                        Debug.Log(hitinfo.transform.name);
                        if (hitinfo.transform.tag == "Player")
                        {
                            Level_Info.myScript.MakingAlertEnemy();
                            Debug.Log("All Enemies State---" + EnemyStatus_Script.CurrentEnemyState);
                        }
                    }
                }


            }
        }
    }
    /// <summary>
    /// Fires only while the player is alive and the state is one of the four firing states. It
    /// still spends a bullet and shows effects on a miss.
    /// </summary>
    void ShootPlayer()
    {
        if (PlayerManager.myScript.PlayerHealth > 0 && PlayerManager.myScript.PlayerHealth > 0)
        {
            if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.CrouchFire || EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.StandandFire || EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.StandFireforFR || EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.G_StndFire)
            {
               
                // Aims one unit above the player's pivot. The ray start is shifted sideways along
                // world X by up to Player_Offset, so shots can miss: 0.5 gives a shift between
                // -0.5 and 0.5.
                Vector3 direction = player.position + Vector3.up - transform.position;
                direction.Normalize();
                Debug.DrawRay(transform.position + Vector3.right * Random.Range(-Player_Offset, Player_Offset), direction * 100, Color.red);
                RaycastHit HitInfo;
                // No layer mask is given, so any collider in the way takes the hit, within 100
                // units.
                if (Physics.Raycast(transform.position + Vector3.right * Random.Range(-Player_Offset, Player_Offset), direction * 100, out HitInfo, 100))
                {
                    // A crouching player takes no damage even when the ray reaches them.
                    if (HitInfo.transform.tag == "Player" && TPS_Controls.myScript.PlayerState != TPS_Controls.PlayerStates.Crouch)
                    {
                        // Inside DamageHighRange the hit deals HurtValue plus 25, otherwise
                        // HurtValue: with HurtValue 10 that is 35 near and 10 far. The life pop-up
                        // shows once health reaches 0 or below.
                        if (Dist_bw_Player < DamageHighRange)
                        {
                            if (PlayerManager.myScript.PlayerHealth > 0)
                            {

                                PlayerManager.myScript.PlayerDamage(HurtValue+25);
                                print("This is");
                            }
                            if (PlayerManager.myScript.PlayerHealth <= 0)
                            {
                                Tween_VideoPopUp.myScript.Show_LifePopUp();
                            }
                        }
                        else
                        {
                            if (PlayerManager.myScript.PlayerHealth > 0)
                            {
                                PlayerManager.myScript.PlayerDamage(HurtValue);
                            }
                            if (PlayerManager.myScript.PlayerHealth <= 0)
                            {
                                Tween_VideoPopUp.myScript.Show_LifePopUp();
                            }
                        }
                    }
                }
               
                // Parented to Bullet_Pos with a zero local position, so the muzzle effect follows
                // the gun.
                _fireEffect = Instantiate(Fire_Particle, new Vector3(Bullet_Pos.position.x, Bullet_Pos.position.y, Bullet_Pos.position.z), Bullet_Pos.transform.rotation);
               
                _fireEffect.transform.parent = Bullet_Pos.transform;
                _fireEffect.transform.localPosition = Vector3.zero;
                // The tracer is spawned from WeaponManger's BulletLine and moved linearly by
                // iTween over 0.1 s.
                GameObject _bulletLine = Instantiate(WeaponManger.myScript.BulletLine,Vector3.zero, Bullet_Pos.transform.rotation);
                _bulletLine.transform.parent = Bullet_Pos.transform;
                _bulletLine.transform.localPosition =Vector3.zero;
                // On a miss HitInfo has no point, so the tracer goes 100 units along the shot.
                Vector3 TracerEnd = HitInfo.collider != null ? HitInfo.point : transform.position + direction * 100;
                iTween.MoveTo(_bulletLine.gameObject, iTween.Hash("x", TracerEnd.x, "y", TracerEnd.y, "z", TracerEnd.z, "time", 0.1, "delay", 0, "easetype", iTween.EaseType.linear));                
                // Only the latest muzzle effect is disabled, because _fireEffect is overwritten on
                // every shot.
                Invoke("Disable_ShootEffect", 1f);
                // When the count runs out, G_StndFire refills 10 at once with no reload pause. The
                // other states reload through the coroutine.
                EnemyStatus_Script.No_of_Bullets--;
                if (EnemyStatus_Script.No_of_Bullets <= 0)
                {
                    if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.G_StndFire)
                        EnemyStatus_Script.No_of_Bullets = 10;
                    else
                        StartCoroutine(EnemyReloadGun());
                }
            }

        }
    }
    /// <summary>
    /// Hides the effect rather than destroying it.
    /// </summary>
    void Disable_ShootEffect()
    {
        _fireEffect.SetActive(false); 
    }
    /// <summary>
    /// Maps the firing state to its reload state, refills to 10 before waiting, then maps back
    /// after ReloadTime. StandReloadforFR leads to FiretoRun, and RunandFire returns as
    /// StandandFire. Any other state left during the wait is unchanged, but the agent still
    /// resumes.
    /// </summary>
    IEnumerator EnemyReloadGun()
    {
        Debug.Log("RELOADINGGG COROUTINE STARTED");
        EnemyPatrol_Script.Agent.Stop();

        if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.StandandFire)
        {
            EnemyStatus_Script.CurrentEnemyState = EnemyStatus.EnemyState.StandReload;

        }
        else if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.CrouchFire)
        {
            EnemyStatus_Script.CurrentEnemyState = EnemyStatus.EnemyState.CrouchReload;
        }
        else if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.RunandFire)
        {
            EnemyStatus_Script.CurrentEnemyState = EnemyStatus.EnemyState.StandReload;
        }
        else if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.StandFireforFR)
        {
            EnemyStatus_Script.CurrentEnemyState = EnemyStatus.EnemyState.StandReloadforFR;

        }
        // Shooting restarts through Update, because the return to StandandFire or CrouchFire
        // counts as a state change.
        CancelInvoke("ShootPlayer");
        EnemyStatus_Script.No_of_Bullets = 10;
        yield return new WaitForSeconds(ReloadTime);
        if (EnemyStatus_Script.CurrentEnemyState ==EnemyStatus.EnemyState.StandReloadforFR) 
        {
            EnemyStatus_Script.CurrentEnemyState = EnemyStatus.EnemyState.FiretoRun;
        }
       
        else if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.StandReload)
        {
            EnemyStatus_Script.CurrentEnemyState = EnemyStatus.EnemyState.StandandFire;
        }
        else if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.CrouchReload)
        {
            EnemyStatus_Script.CurrentEnemyState = EnemyStatus.EnemyState.CrouchFire;
        }
        EnemyPatrol_Script.Agent.Resume();
        
    }
}
