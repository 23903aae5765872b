using UnityEngine;
using System.Collections;


public class EnemyPatrol : MonoBehaviour {
    public GameObject Player;
    EnemyStatus EnemyStatus_Script;
    EnemyShooting EnemyShoot_Script;
    Enemy_GranedeManager EnemyG_Script;

    //for Enemy patrol points
    public Transform[] PatrolBetweenPoints;
    public Transform[] CrouchPoints;
    private int DestPoint;
    private UnityEngine.AI.NavMeshAgent agent;

    //for variable speed range
    float WanderSpeed;
    public float EnemyWaitTime;
    public float MinWalkSpeed;
    public float MaxWalkSpeed;
    public float MinRunSpeed;
    public float MaxRunSpeed;
    float Distance = 0;

    public UnityEngine.AI.NavMeshAgent Agent
    {
        get { return agent; }
        set { agent = value; }
    }

    void Awake ()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        EnemyShoot_Script = GetComponent<EnemyShooting>();
        EnemyStatus_Script = GetComponent<EnemyStatus>();
        EnemyG_Script = GetComponent<Enemy_GranedeManager>();
        // The walk speed is picked once per enemy from the inspector range and kept for its whole
        // life.
        WanderSpeed = Random.Range(MinWalkSpeed, MaxWalkSpeed);
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        agent.transform.position = transform.position;

        agent.autoBraking = true;
        agent.speed = WanderSpeed;
        // DestPoint starts at 0, so PatrolBetweenPoints must have at least one entry when Awake
        // runs.
        agent.destination = PatrolBetweenPoints[DestPoint].position;
        //below method will be called between 0.25 and 0.25 secs
        InvokeRepeating("GotoNextPoint", 0.25f, 0.25f);
    }

    public void SetEnemySpeed()
    {

      


        if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.Run || EnemyStatus_Script.CurrentEnemyState== EnemyStatus.EnemyState.RunandFire 
            || EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.G_Run)
        {
            // Run states always use MinRunSpeed; MaxRunSpeed is never read, and walking states
            // keep the speed chosen in Awake.
            agent.speed = MinRunSpeed;
        }
        
    }


    //Cancels the invoke method
    public void Cancel_Goto_Invoke()
    {
        CancelInvoke("GotoNextPoint");
    }

    //This method helps to patrol the enemy between the set patrol points
    public void GotoNextPoint()
    {
        SetEnemySpeed();
        //if enemy reached the destination
        if (agent.remainingDistance <= 0.2f)
        {
            StartCoroutine("EnemyWaitAtNode");
        }
    }

    // Once the destination is reached enemy waits for some amount of time based on the time given
    IEnumerator EnemyWaitAtNode()
    {
        
        if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.Idle)
        {
            EnemyStatus_Script.CurrentEnemyState = EnemyStatus.EnemyState.Idle;
        }

       

        if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.RunandFire || EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.FiretoRun)
        {
            EnemyStatus_Script.CurrentEnemyState = EnemyStatus.EnemyState.StandFireforFR;
            Agent.Stop();
        }
        yield return new WaitForSeconds(EnemyWaitTime);

        // This is checked after the wait, so a state change during the wait decides whether the
        // agent starts moving again.
        if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.StandFireforFR)
        {
            EnemyStatus_Script.CurrentEnemyState = EnemyStatus.EnemyState.FiretoRun;
            Agent.Resume();
        }

        // A hit taken during a stand-and-fire stop still ends in FiretoRun, with the stop
        // remembered in TempState.
        if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.Hurt && EnemyStatus_Script.TempState == EnemyStatus.TmpState.StandFireforFR)
        {
            EnemyStatus_Script.CurrentEnemyState = EnemyStatus.EnemyState.FiretoRun;
            Agent.Resume();
        }


        if (EnemyStatus_Script.CurrentEnemyState == EnemyStatus.EnemyState.Idle)
        {
            EnemyStatus_Script.CurrentEnemyState = EnemyStatus.EnemyState.IdleWalk;
        }
        // Index -1 set at the end of the last pass becomes 0 here, so the patrol loops. The last
        // point is the highest index it reaches; with a single point the modulo keeps it at 0.
        DestPoint++;
        agent.destination = PatrolBetweenPoints[DestPoint % PatrolBetweenPoints.Length].position;


        //Infinite Loop - Used to Stop the method and restart
        if (DestPoint == (PatrolBetweenPoints.Length - 1))
        {
            DestPoint = -1;
        }
        StopCoroutine("EnemyWaitAtNode");


    }
    
   
}
