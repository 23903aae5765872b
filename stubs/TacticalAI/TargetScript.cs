// Stand-in for the Tactical Shooter AI package: TargetScript, a bot's team membership. Every
// awake TargetScript is known, so a bot can find the nearest living bot of an enemy team.
using System.Collections.Generic;
using UnityEngine;

namespace TacticalAI
{
	public class TargetScript : MonoBehaviour
	{
		public bool _canAlert;
		public int myTeamID;
		public int[] alliedTeamsIDs;
		public int[] enemyTeamsIDs;

		static readonly List<TargetScript> all = new List<TargetScript>();

		void Awake()
		{
			if (!all.Contains(this))
				all.Add(this);
		}

		/// <summary>Joins team id; bots chasing this one check its team again on their next frame.</summary>
		public void SetNewTeam(int id)
		{
			myTeamID = id;
		}

		public bool IsEnemyTeam(int teamID)
		{
			if (enemyTeamsIDs == null)
				return false;
			foreach (int id in enemyTeamsIDs)
			{
				if (id == teamID)
					return true;
			}
			return false;
		}

		/// <summary>An active, enabled, living target of a team that seeker counts as enemy.</summary>
		public static bool IsLiveEnemy(TargetScript seeker, TargetScript other)
		{
			if (seeker == null || other == null || other == seeker)
				return false;
			if (!other.enabled || !other.gameObject.activeInHierarchy)
				return false;
			if (!seeker.IsEnemyTeam(other.myTeamID))
				return false;
			HealthScript health = other.GetComponent<HealthScript>();
			return health == null || health.health > 0f;
		}

		public static TargetScript NearestEnemyOf(TargetScript seeker, Vector3 from)
		{
			all.RemoveAll(t => t == null);
			TargetScript best = null;
			float bestDistance = float.MaxValue;
			foreach (TargetScript other in all)
			{
				if (!IsLiveEnemy(seeker, other))
					continue;
				float distance = Vector3.Distance(from, other.transform.position);
				if (distance < bestDistance)
				{
					bestDistance = distance;
					best = other;
				}
			}
			return best;
		}
	}
}
