// Stand-in for the Tactical Shooter AI package: BaseScript, the bot's brain. It drives the bot's
// NavMeshAgent: patrol walks through patrolNodes in turn, wander walks to random points near the
// bot, search holds its place, and engage chases the nearest bot of an enemy team.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

namespace TacticalAI
{
	public class BaseScript : MonoBehaviour
	{
		public enum IdleBehaviour
		{
			Patrol,
			Wander,
			Search
		}

		enum Mode { None, Patrol, Wander, Search, Engage }

		public IdleBehaviour myIdleBehaviour = IdleBehaviour.Patrol;
		public Transform[] patrolNodes;
		/// <summary>Added to each patrol node's x and z, so bots sharing a route keep apart.</summary>
		public float OffsetXvalue;
		public float OffsetZvalue;
		public bool Runnow;
		public float runSpeed = 3.5f;
		public float sprintSpeed = 5f;
		/// <summary>How far from the bot a wander point may lie.</summary>
		public float distToChooseNewWanderPoint = 3f;

		Mode mode = Mode.None;
		int patrolIndex;
		TargetScript engageTarget;
		bool dead;
		NavmeshInterface nav;

		/// <summary>Speed control of this bot's NavMeshAgent.</summary>
		public NavmeshInterface navI
		{
			get
			{
				if (nav == null || nav.owner != this)
					nav = new NavmeshInterface(this);
				return nav;
			}
		}

		NavMeshAgent Agent
		{
			get { return GetComponent<NavMeshAgent>(); }
		}

		void Start()
		{
			if (mode == Mode.None && !dead)
				GetDefaultBehaviours();
		}

		/// <summary>Stops whatever the bot is doing; it stands until given a behaviour again.</summary>
		public void KillOverrideBehaviour()
		{
			mode = Mode.None;
			engageTarget = null;
			HoldPlace();
		}

		/// <summary>Starts myIdleBehaviour.</summary>
		public void GetDefaultBehaviours()
		{
			if (dead)
				return;
			engageTarget = null;
			switch (myIdleBehaviour)
			{
				case IdleBehaviour.Patrol:
					mode = Mode.Patrol;
					patrolIndex = 0;
					GoToPatrolNode();
					break;
				case IdleBehaviour.Wander:
					mode = Mode.Wander;
					GoToWanderPoint();
					break;
				default:
					mode = Mode.Search;
					HoldPlace();
					break;
			}
		}

		/// <summary>Sends the bot at the nearest bot of an enemy team, if there is one.</summary>
		public void StartEngage()
		{
			if (dead)
				return;
			TargetScript target = TargetScript.NearestEnemyOf(GetComponent<TargetScript>(), transform.position);
			if (target == null)
				return;
			mode = Mode.Engage;
			engageTarget = target;
			Walk(target.transform.position);
		}

		/// <summary>Called by HealthScript when health reaches zero.</summary>
		public void Die()
		{
			KillOverrideBehaviour();
			dead = true;
			NavMeshAgent agent = Agent;
			if (agent != null)
				agent.isStopped = true;
		}

		void Update()
		{
			if (dead)
				return;
			switch (mode)
			{
				case Mode.Patrol:
					if (Arrived())
					{
						patrolIndex++;
						GoToPatrolNode();
					}
					break;
				case Mode.Wander:
					if (Arrived())
						GoToWanderPoint();
					break;
				case Mode.Engage:
					TargetScript me = GetComponent<TargetScript>();
					if (engageTarget == null || !TargetScript.IsLiveEnemy(me, engageTarget))
						engageTarget = TargetScript.NearestEnemyOf(me, transform.position);
					if (engageTarget == null)
						GetDefaultBehaviours();
					else
						Walk(engageTarget.transform.position);
					break;
			}
		}

		void GoToPatrolNode()
		{
			int count = patrolNodes == null ? 0 : patrolNodes.Length;
			for (int tried = 0; tried < count; tried++)
			{
				int i = (patrolIndex + tried) % count;
				if (patrolNodes[i] != null)
				{
					patrolIndex = i;
					Walk(patrolNodes[i].position + new Vector3(OffsetXvalue, 0f, OffsetZvalue));
					return;
				}
			}
			HoldPlace();
		}

		void GoToWanderPoint()
		{
			float angle = Random.Range(0f, 2f * Mathf.PI);
			float radius = Random.Range(distToChooseNewWanderPoint * 0.5f, distToChooseNewWanderPoint);
			Walk(transform.position + new Vector3(Mathf.Cos(angle) * radius, 0f, Mathf.Sin(angle) * radius));
		}

		void HoldPlace()
		{
			NavMeshAgent agent = Agent;
			if (agent != null && agent.enabled)
				agent.SetDestination(transform.position);
		}

		void Walk(Vector3 point)
		{
			NavMeshAgent agent = Agent;
			if (agent == null || !agent.enabled)
				return;
			agent.isStopped = false;
			agent.SetDestination(point);
		}

		/// <summary>Within the agent's stopping distance (plus a little) of its destination, on the ground plane.</summary>
		bool Arrived()
		{
			NavMeshAgent agent = Agent;
			if (agent == null)
				return false;
			Vector3 d = agent.destination - transform.position;
			d.y = 0f;
			return d.magnitude <= agent.stoppingDistance + 0.1f;
		}
	}

	/// <summary>The bot's handle on its NavMeshAgent's speed.</summary>
	public class NavmeshInterface
	{
		public readonly BaseScript owner;

		public NavmeshInterface(BaseScript owner)
		{
			this.owner = owner;
		}

		public float GetSpeed()
		{
			NavMeshAgent agent = owner.GetComponent<NavMeshAgent>();
			return agent != null ? agent.speed : 0f;
		}

		public void SetSpeed(float speed)
		{
			NavMeshAgent agent = owner.GetComponent<NavMeshAgent>();
			if (agent != null)
				agent.speed = speed;
		}
	}
}
