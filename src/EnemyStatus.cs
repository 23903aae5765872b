/*
 * Tracks one enemy's health and animation state, and turns damage into a hurt reaction or a single
 * death. ApplyDamage lowers health and calls EnemyHurt, which sets a hit state and schedules
 * CheckPrvStateFromHurt to restore the state saved in TempState. At zero health ApplyDamage picks
 * a death state from the headshot flag and the crouch state. It then stops the EnemyPatrol and
 * EnemyShooting components on the same object and runs EnemyDeadEffect, which fades the death mesh
 * and destroys the object when the fade ends. Start must run before any damage arrives, because it
 * sets health and those component references.
 */
using UnityEngine;

public class EnemyStatus : MonoBehaviour {

	/// <summary>
	/// Awake overwrites this with each instance, so when there are several enemies it holds the one
	/// whose Awake ran last.
	/// </summary>
	public static EnemyStatus myScript;
    public static bool IsAlerted=true;

	public GameObject Player;

	/// <summary>
	/// A hit can drive this below zero. Any later hit only clamps it to 0.
	/// </summary>
	private float currentHealth;

    public float CurrentHealth
    {
        get { return currentHealth; }
        set { currentHealth = value; }
    }

	public float MaxHealth = 100f;

    /// <summary>
    /// The four state enums list the same members in the same order. CheckPrvStateFromHurt casts
    /// between them by integer value, so a member added, removed or moved in one enum must be
    /// changed the same way in all four.
    /// </summary>
    public enum EnemyState
    {
        IdleWalk, Alert, Run, RunandFire, StandandFire, Idle, Crouch, CrouchFire, StandReload, CrouchReload, Hurt, NormalDeath, HeadshotDeath, CrouchHeadshot, RunReload, FiretoRun, StandReloadforFR, StandFireforFR, G_Run, G_StndFire, G_Throw, CrouchHit, CrouchDeath
        // Enum Array   0           1       2        3                  4         5       6      7            8             9          10      11               12                13               14        15        16                 17                    18        19       20        21           22    
    }
    public enum PrevState
    {
         IdleWalk, Alert, Run, RunandFire, StandandFire, Idle, Crouch, CrouchFire, StandReload, CrouchReload, Hurt, NormalDeath, HeadshotDeath, CrouchHeadshot, RunReload, FiretoRun, StandReloadforFR, StandFireforFR, G_Run, G_StndFire, G_Throw, CrouchHit, CrouchDeath
        // Enum Array   0           1       2        3                  4         5       6      7            8             9          10      11               12                13               14        15        16                 17                    18        19       20        21           22    
    }
    public enum NextState
    {
         IdleWalk, Alert, Run, RunandFire, StandandFire, Idle, Crouch, CrouchFire, StandReload, CrouchReload, Hurt, NormalDeath, HeadshotDeath, CrouchHeadshot, RunReload, FiretoRun, StandReloadforFR, StandFireforFR, G_Run, G_StndFire, G_Throw, CrouchHit, CrouchDeath
        // Enum Array   0           1       2        3                  4         5       6      7            8             9          10      11               12                13               14        15        16                 17                    18        19       20        21           22    
    }
    public enum TmpState
    {
         IdleWalk, Alert, Run, RunandFire, StandandFire, Idle, Crouch, CrouchFire, StandReload, CrouchReload, Hurt, NormalDeath, HeadshotDeath, CrouchHeadshot, RunReload, FiretoRun, StandReloadforFR, StandFireforFR, G_Run, G_StndFire, G_Throw, CrouchHit, CrouchDeath
        // Enum Array   0           1       2        3                  4         5       6      7            8             9          10      11               12                13               14        15        16                 17                    18        19       20        21           22    
    }

    public EnemyState CurrentEnemyState;
    public PrevState PreviousEnemyState;
    public NextState NextEnemyState;
    /// <summary>
    /// CheckPrvStateFromHurt reads this as the state to return to after a hurt reaction. This file
    /// never writes it.
    /// </summary>
    public TmpState TempState;

    public enum EnemyType
    {
        NormalEnemy, HardEnemy, MediumEnemy, Boss
    }

    public EnemyType EnemyTypes;

    public string EnemyName;

    public int No_of_Bullets;
    public int BulletDamagePower;

    public bool With_Grenade;
    public bool With_PetrolBomb;

    private EnemyPatrol EnemyPatrol_Script;
    private EnemyShooting EnemyShoot_Script;

    public GameObject[] EnemyMeshs;
    
    public GameObject EnemyGun;


    /// <summary>
    /// Is_OneTime keeps HeadShotCount from counting this enemy twice. Is_OnlyOnce does the same for
    /// TotalKills.
    /// </summary>
    public bool Is_OneTime;
    public bool Is_OnlyOnce;

	void Awake () 
	{
		myScript = this;
	}

	void Start ()
	{
		currentHealth = MaxHealth;

		Player = GameObject.FindGameObjectWithTag("Player");

        EnemyPatrol_Script = this.gameObject.GetComponent<EnemyPatrol>();

        EnemyShoot_Script = this.gameObject.GetComponent<EnemyShooting>();
	}
    
    /// <summary>
    /// A ValueFrom of 1 picks a headshot death and counts a headshot. Any other value picks a
    /// normal death. EnemyHurt runs on the killing hit too, and the restore it schedules checks
    /// health, so a dead enemy is not brought back. Example: health 30 and amount 50 leave -20, so
    /// the death block runs.
    /// </summary>
    public void ApplyDamage(float amount,int ValueFrom)
	{
		if(currentHealth>0)
		{
			currentHealth -= amount;

			EnemyHurt();
		}
		else
		{
			currentHealth = 0;
		}
		
		if(currentHealth<=0)
		{
            // Once a death state is set this block is skipped, so the death effect and the
            // shutdown of the other components run only once, however many hits follow.
            if (CurrentEnemyState != EnemyState.CrouchDeath && CurrentEnemyState != EnemyState.CrouchHeadshot && CurrentEnemyState != EnemyState.NormalDeath && CurrentEnemyState != EnemyState.HeadshotDeath)
            {

                if (ValueFrom == 1)
                {
                    // The outer check already rules out both crouch death states, so only
                    // CrouchFire, CrouchHit and CrouchReload lead to a crouching death here.
                    if (CurrentEnemyState == EnemyState.CrouchFire || CurrentEnemyState == EnemyState.CrouchHit || CurrentEnemyState == EnemyState.CrouchReload || CurrentEnemyState == EnemyState.CrouchDeath || CurrentEnemyState == EnemyState.CrouchHeadshot)
                    {
                        CurrentEnemyState = EnemyState.CrouchHeadshot;
                        EnemyDeadEffect();

                        if (!Is_OneTime)
                        {
                            Is_OneTime = true;
                            GameManager.myScript.HeadShotCount += 1;
                        }
                    }
                    else
                    {
                        CurrentEnemyState = EnemyState.HeadshotDeath;
                        EnemyDeadEffect();

                        if (!Is_OneTime)
                        {
                            Is_OneTime = true;
                            GameManager.myScript.HeadShotCount += 1;
                        }
                    }
                }
                else
                {
                    if (CurrentEnemyState == EnemyState.CrouchFire || CurrentEnemyState == EnemyState.CrouchHit || CurrentEnemyState == EnemyState.CrouchReload || CurrentEnemyState == EnemyState.CrouchDeath || CurrentEnemyState == EnemyState.CrouchHeadshot)
                    {
                        Debug.Log("CROUCHHHH DEATHHHHH ");
                        CurrentEnemyState = EnemyState.CrouchDeath;
                        EnemyDeadEffect();
                    }
                    else
                    {
                        CurrentEnemyState = EnemyState.NormalDeath;
                        EnemyDeadEffect();
                    }
                }

                // The agent is halted and sent to its own position, and the pending shooting and
                // patrol invokes are cancelled, so the dead enemy neither moves nor fires.
                EnemyPatrol_Script.Agent.Stop();
                EnemyPatrol_Script.Agent.destination = transform.position;

                EnemyShoot_Script.StopAllCoroutines();
                EnemyShoot_Script.CancelShootInvoke();
                EnemyPatrol_Script.Cancel_Goto_Invoke();

                print("Enemy Death Here" + this.gameObject.name);
            }
        }
	}

    /// <summary>
    /// Crouch reloads, crouch hits, grenade throws and stand reloads keep their state when hit,
    /// while CrouchFire becomes CrouchHit. Any other state becomes Hurt and stops the agent, unless
    /// the enemy is already Hurt. Every call schedules a restore 0.8 s later, so several quick hits
    /// queue several restores.
    /// </summary>
    public void EnemyHurt()
    {
        if (CurrentEnemyState != EnemyState.CrouchFire && CurrentEnemyState != EnemyState.CrouchReload && CurrentEnemyState != EnemyState.CrouchHit && CurrentEnemyState != EnemyState.G_Throw && CurrentEnemyState!= EnemyState.StandReload && CurrentEnemyState != EnemyState.StandReloadforFR)
        {
            if (CurrentEnemyState != EnemyState.Hurt)
            {
                Debug.Log("HURTINHGGGG HEREEE"+this.gameObject.name);
                CurrentEnemyState = EnemyState.Hurt;
                EnemyPatrol_Script.Agent.Stop();
            }
        }
        else if (CurrentEnemyState == EnemyState.CrouchFire)
        {
            CurrentEnemyState = EnemyState.CrouchHit;
        }

        Invoke("CheckPrvStateFromHurt", 0.8f);

    }

    /// <summary>
    /// Restores the state saved in TempState after a hurt reaction. An idle enemy that is still
    /// alive is made alert instead of going back to idle.
    /// </summary>
    void CheckPrvStateFromHurt()
    {
        // TempState is a TmpState, so it is compared by integer value or against its own member.
        // Both comparisons hold only while the enums keep the same order.
        if (((int)TempState == (int)EnemyState.IdleWalk || TempState == TmpState.Idle) && currentHealth > 0)
        {
            Debug.Log("MakingAlertEnemy");

            Level_Info.myScript.Invoke("MakingAlertEnemy", 0);

            EnemyPatrol_Script.Agent.Resume();
        }
        else
        {
            // A dead enemy is left in its death state, idle or not; without this check the restore
            // would bring it back.
            if (currentHealth > 0)
            {
                // A saved Hurt state is not restored, and the current state is kept.
                if (TempState != TmpState.Hurt)
                {
                    CurrentEnemyState = (EnemyState)TempState;

                    // After a grenade throw or StandFireforFR the state is restored, but the agent
                    // stays stopped.
                    if (CurrentEnemyState != EnemyState.G_Throw && CurrentEnemyState != EnemyState.StandFireforFR)
                    {
                        EnemyPatrol_Script.Agent.Resume();
                        Debug.Log("Resumingggggg");
                    }
                }
            }
        }
    }


    /// <summary>
    /// Activates only the mesh at index Value and deactivates every other mesh. A Value outside the
    /// array deactivates them all.
    /// </summary>
    public void ChangeMeshTo (int Value)
    {
        for (int i = 0; i < EnemyMeshs.Length; i++)
        {
            if (i == Value)
            {
                EnemyMeshs[i].gameObject.SetActive(true);
            }
            else
            {
                EnemyMeshs[i].gameObject.SetActive (false);
            }
        }
       
    }

    /// <summary>
    /// Index 2 is the mesh shown on death. Each pass starts a fade from alpha 1 to 0 over 0.5 s
    /// after a 3 s delay, and removes the enemy from Enemies_in_Wave. Every fade updates all
    /// materials through AlphaShaderValue and calls DestroyEnemy when it ends. A mesh with no
    /// materials starts no fade.
    /// </summary>
    public void EnemyDeadEffect()
    {
        ChangeMeshTo(2);

        for (int j = 0; j <EnemyMeshs[2].GetComponent<SkinnedMeshRenderer>().materials.Length; j++)
        {
            iTween.ValueTo(this.gameObject, iTween.Hash("from", 1f, "to", 0f, "time", 0.5, "delay", 3, "easetype", iTween.EaseType.spring, "onupdate", "AlphaShaderValue",
                "oncomplete", "DestroyEnemy", "oncompletetarget", this.gameObject));

            Level_Info.myScript.Enemies_in_Wave.Remove(this.gameObject);
        }
        print("EneymDeadEffect");
        SetTotalKills();
    }

    /// <summary>
    /// Adds this enemy to TotalKills once, even if the death effect runs again.
    /// </summary>
    public void SetTotalKills()
    {
        if (!Is_OnlyOnce)
        {
            Is_OnlyOnce = true;
            GameManager.myScript.TotalKills++;
        }
    }

    public void DestroyEnemy()
    {
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Sets every material of the death mesh to white at the given alpha, replacing any tint, and
    /// hides the gun on each update.
    /// </summary>
    public void AlphaShaderValue(float Value)
    {
        for (int k = 0; k < EnemyMeshs[2].GetComponent<SkinnedMeshRenderer>().materials.Length; k++)
        {
            EnemyMeshs[2].GetComponent<SkinnedMeshRenderer>().materials[k].color = new Color(1f, 1f, 1f, Value);
        }
        EnemyGun.gameObject.SetActive (false);
    }
}
