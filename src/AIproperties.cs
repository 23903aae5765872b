/*
 * Sets up one AI character: OnEnable gathers the sibling AI components, passes the chosen bullet
 * type to the gun as a numeric index and resets movement settings, and Start registers the agent
 * with UIcontrol. SetTeamsNow writes team IDs, team flags and damage values into the gun, health,
 * hitbox and target scripts; a spawner calls it after OnEnable has filled the references. Each
 * frame, Update watches the distance to the first patrol node and halts the agent once it arrives.
 * Public methods switch idle behaviours on BaseScript or pause and resume the AI, with
 * Disableallcomponents saving the navigation speed that Enableallcomponents later restores.
 */
using System.Collections.Generic;

using UnityEngine;

using UnityEngine.UI;

using TacticalAI;

using UnityEngine.AI;

public class AIproperties : MonoBehaviour
{

    public   Teamtype AIteamtype;
	
	public enum Teamtype
	{
		AIteam,
		Playerteam,
	}
	
	public enum Bullettype
	{
		Rifle,
		Smg,
		Sniper,
		Shotgun,
		Missile2,
		Dualbullet1,
		Dualbullet2,
		Laserbullet,
		Sixbulletset,
		Eightbullet,
		Machinebullet,
		DroneDualbullet,
		
	}
	
    /// <summary>
    /// Read only in OnEnable, so changing it afterwards does not reach the gun until the object is
    /// enabled again.
    /// </summary>
    public    Bullettype _Currentbullettype;

	

    public enum Granadetype
	{
		Granade1,
		Granade2,

	}

	
    public  Granadetype _currentgranade;
	
	
    public    Animator AIanim;
	
	
    [Header("AI Properties")]
    public   BaseScript _Basescriptref;
    public   RotateToAimGunScript _Rotatetoaimref;
    public   SoundScript _Soundscriptref;
    public   CoverFinderScript _Coverfinderref;
    public   GunScript _Gunscript;
    public   AnimationScript _Animationscriptref;
    public   TargetScript _Targetscriptref;
    public   HealthScript _Healthscriptref;
	
	
    [Header("GunEffects")]
    public   GameObject Guneffects;
	
    [Header("GunEffects")]
    public   GameObject Botdeadparticle;

   public  float Stopingdistance;
 
    /// <summary>
    /// Filled by Disableallcomponents and written back by Enableallcomponents; it is 0 if
    /// Enableallcomponents runs before any Disableallcomponents call.
    /// </summary>
    [HideInInspector]
    public  float StoreNavigationspeed;

    [Header("CharacterVariations")]

    public  bool IsHuman;
    [Header("CharacterVariations")]
    public  bool IsDrone;
	
    public   GameObject Followobj;
    
    [Header("CharacterVariations")]
	




    [Header("Bot Textures")]
    public    Sprite PlayerImage;
    public   string PlayerName;

    [HideInInspector]
    public   int Playerslistindexvalue;

   
    NavMeshAgent m_Agent;
    /// <summary>
    /// Latch set the first time Update finds the agent near patrol node 0, so the halt runs only
    /// once.
    /// </summary>
    public bool _isReachedNode;

    float _distBWNode;

    [HideInInspector]
    public NavMeshAgent _Thisagent;


    void OnEnable()
    {

        _Basescriptref = GetComponent<BaseScript>();
        _Rotatetoaimref = GetComponent<RotateToAimGunScript>();
        _Soundscriptref = GetComponent<SoundScript>();
        _Coverfinderref = GetComponent<CoverFinderScript>();
        _Gunscript = GetComponent<GunScript>();
        _Animationscriptref = GetComponent<AnimationScript>();
        _Targetscriptref = GetComponent<TargetScript>();
        _Healthscriptref = GetComponent<HealthScript>();

        // The gun index is chosen per case, not from the enum's declaration order: Smg is declared
        // second but maps to 2, and Missile2 maps to 11. Every Bullettype member has a case.
        switch (_Currentbullettype)
        {
            case Bullettype.Rifle:
                _Gunscript.Bullettypevalue = 0;
                break;
            case Bullettype.Shotgun:
                _Gunscript.Bullettypevalue = 1;
                break;
            case Bullettype.Smg:
                _Gunscript.Bullettypevalue = 2;
                break;
            case Bullettype.Sniper:
                _Gunscript.Bullettypevalue = 3;
                break;
            case Bullettype.Dualbullet1:
                _Gunscript.Bullettypevalue = 4;
                break;
            case Bullettype.Dualbullet2:
                _Gunscript.Bullettypevalue = 5;
                break;
            case Bullettype.Laserbullet:
                _Gunscript.Bullettypevalue = 6;
                break;
            case Bullettype.Sixbulletset:
                _Gunscript.Bullettypevalue = 7;
                break;
            case Bullettype.Machinebullet:
                _Gunscript.Bullettypevalue = 8;
                break;
            case Bullettype.Missile2:
                _Gunscript.Bullettypevalue = 11;
                break;
            case Bullettype.Eightbullet:
                _Gunscript.Bullettypevalue = 19;
       break;
            case Bullettype.DroneDualbullet:
                _Gunscript.Bullettypevalue = 20;
       break;

                
        }



		
		
		_Gunscript._AIpropertiesref = this;
		
        _Basescriptref.OffsetXvalue = _Basescriptref.OffsetZvalue = 0;        
        _Basescriptref.Runnow = false;
        _Thisagent = _Basescriptref.GetComponent<NavMeshAgent>();
        // Integer Random.Range excludes the upper bound, so this is a valid Movesounds index from
        // 0 to Length - 1.
        Randomnum = Random.Range(0, Movesounds.Length);
        _Basescriptref.GetComponent<NavMeshAgent>().stoppingDistance = 1;
        // With a stopping distance of 1, the agent picks a new wander point once it is within 3
        // units.
        _Basescriptref.distToChooseNewWanderPoint = _Basescriptref.GetComponent<NavMeshAgent>().stoppingDistance + 2f;
    }
    void Start()
    {
        // Cached here for Update, which zeroes this agent's speed on arrival.
        m_Agent = _Basescriptref.GetComponent<NavMeshAgent>();
        if (UIcontrol.Obj)
            UIcontrol.Obj.AllAIagents.Add(this);

        if (AIteamtype == Teamtype.Playerteam)
        {
            // Player-team agents are also reported to UIcontrol, always with index 0.
            UIcontrol.Obj.SetPlayerTeamDetails(0, PlayerImage, PlayerName, this);

        }



        CheckCharacterproperties();
    }

    void SetWanderNow()
    {
        // Drones never switch to wandering.
        if (IsDrone)
            return;
// The override is cleared and the defaults are reapplied, so the new idle behaviour takes effect
// at once rather than on a later refresh.
_Basescriptref.KillOverrideBehaviour();
        _Basescriptref.myIdleBehaviour = BaseScript.IdleBehaviour.Wander;
        _Basescriptref.GetDefaultBehaviours();

    }

    void Update()
    {
        // For example, at 1.0 units from node 0 the agent stops: nav, run and sprint speeds become
        // 0 and the target script may raise alerts. Nothing here restores those speeds or resets
        // the latch.
        _distBWNode = Vector3.Distance(transform.position, _Basescriptref.patrolNodes[0].position);
        if (_distBWNode <= 1.2f && !_isReachedNode)
        {
            _isReachedNode = true;
            m_Agent.speed = 0f;
            _Targetscriptref._canAlert = true;
            _Basescriptref.runSpeed = (_Basescriptref.sprintSpeed = 0f);
        }
      

    }

    public void SetSearchbehaviournow()
    {
        _Basescriptref.KillOverrideBehaviour();
        _Basescriptref.myIdleBehaviour = BaseScript.IdleBehaviour.Search;
        _Basescriptref.GetDefaultBehaviours();
    }

    /// <summary>
    /// Also puts stoppingDistance back to 1, undoing the value of 10 set by SetStoppingDist.
    /// </summary>
    public void SetPatrolbehaviournow()
    {
        _Basescriptref.KillOverrideBehaviour();
        _Basescriptref.myIdleBehaviour = BaseScript.IdleBehaviour.Patrol;
        _Basescriptref.GetComponent<NavMeshAgent>().stoppingDistance = 1;
        _Basescriptref.GetDefaultBehaviours();
    }


    public void SetEngageNow()
    {
        _Basescriptref.StartEngage();

    }

    /// <summary>
    /// Unlike SetSearchbehaviournow, this does not kill the override or reapply defaults, so the
    /// change waits for BaseScript to read it.
    /// </summary>
    void SetSearchnow()
    {
        _Basescriptref.myIdleBehaviour = BaseScript.IdleBehaviour.Search;
    }


    /// <summary>
    /// The player team is team 2, with enemies 1, 0 and 3. The AI team is team 1, with enemies 0, 2
    /// and 3. Each team lists only itself as an ally. Only colliders that carry a HitBox get the
    /// team flag.
    /// </summary>
    public void SetTeamsNow()
    {

        if (AIteamtype == Teamtype.Playerteam)
        {
        _Gunscript.IsAITeam = false;
        _Healthscriptref.CheckIsAIteam = false;
        for (int i = 0; i < _Healthscriptref.collidersToEnable.Length; i++)
        {
            if (_Healthscriptref.collidersToEnable[i].GetComponent<HitBox>())
            {
                _Healthscriptref.collidersToEnable[i].GetComponent<HitBox>().IsAITeam = false;
            }

        }

            _Targetscriptref.myTeamID = 2;

            _Targetscriptref.alliedTeamsIDs = new int[1];
            _Targetscriptref.alliedTeamsIDs[0] = 2;

            _Targetscriptref.enemyTeamsIDs = new int[3];
            _Targetscriptref.enemyTeamsIDs[0] = 1;
            _Targetscriptref.enemyTeamsIDs[1] = 0;
            _Targetscriptref.enemyTeamsIDs[2] = 3;

			
        }
        else
        {
        _Gunscript.IsAITeam = true;
        _Healthscriptref.CheckIsAIteam = true;
        for (int i = 0; i < _Healthscriptref.collidersToEnable.Length; i++)
        {
            if (_Healthscriptref.collidersToEnable[i].GetComponent<HitBox>())
            {
                _Healthscriptref.collidersToEnable[i].GetComponent<HitBox>().IsAITeam = true;
            }

        }

            _Targetscriptref.myTeamID = 1;

            _Targetscriptref.alliedTeamsIDs = new int[1];
            _Targetscriptref.alliedTeamsIDs[0] = 1;

            _Targetscriptref.enemyTeamsIDs = new int[3];
            _Targetscriptref.enemyTeamsIDs[0] = 0;
            _Targetscriptref.enemyTeamsIDs[1] = 2;
            _Targetscriptref.enemyTeamsIDs[2] = 3;



        }	
		
		
		
		
		
		// Runs after both branches so that TargetScript receives the ID chosen above.
		_Targetscriptref.SetNewTeam(_Targetscriptref.myTeamID);
		
		
       // Damage scales with this character's health, for example 100 health gives 5 per hit. This
       // overwrites the inspector default of Damagevalue.
       Damagevalue = _Healthscriptref.health / 20f;
        _Gunscript.Applydamagevalue =Damagevalue;
        _Gunscript.Applydamagetoplayer = Damagetoplayer;




    }

    void SetStoppingDist()
    {
        _Basescriptref.GetComponent<NavMeshAgent>().stoppingDistance = 10;

    }

    public void CheckBotMaterialsnow()
    {
     
    }

    public void CheckCharacterproperties()
    {

    }

    /// <summary>
    /// The speed is read before it is set to 0. Reversing the order would store 0, and
    /// Enableallcomponents would then leave the agent standing still.
    /// </summary>
    public void Disableallcomponents()
    {
        StoreNavigationspeed = _Basescriptref.navI.GetSpeed();
        _Basescriptref.navI.SetSpeed(0);
        _Rotatetoaimref.enabled = false;
        _Soundscriptref.enabled = false;
        if (_Coverfinderref != null)
            _Coverfinderref.enabled = false;
        _Gunscript.enabled = false;
        _Animationscriptref.enabled = false;
        _Targetscriptref.enabled = false;
        AIanim.enabled = false;
        if (Guneffects)
            Guneffects.SetActive(false);

    }

    /// <summary>
    /// Dropping the agent from AllAIagents stops UIcontrol from tracking it any further.
    /// </summary>
    public void Disablemapicon()
    {
        if (Guneffects)
            Guneffects.SetActive(false);
        if (UIcontrol.Obj)
            UIcontrol.Obj.AllAIagents.Remove(this);
    }



    /// <summary>
    /// Gun effects switched off by Disableallcomponents stay off after this call.
    /// </summary>
    public void Enableallcomponents()
    {
        _Basescriptref.navI.SetSpeed(StoreNavigationspeed);
        _Rotatetoaimref.enabled = true;
        _Soundscriptref.enabled = true;
        if (_Coverfinderref != null)
            _Coverfinderref.enabled = true;
        _Gunscript.enabled = true;
        _Animationscriptref.enabled = true;
        _Targetscriptref.enabled = true;
        AIanim.enabled = true;

    }

    public void DisablePlayerIcon()
    {
    }


    public float Damagevalue = 5f;
    public float Damagetoplayer = 1f;
    public  
 void CheckBotMoveSound()
    {

          
         }
    
    public AudioSource BotAudiosource;
    public AudioClip[] Movesounds;
    int Randomnum;


}
