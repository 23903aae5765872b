// Stand-in for the Tactical Shooter AI package: HealthScript (a bot's health; at zero the bot is
// dead and stops) and HitBox (a collider of the bot that passes hits to its HealthScript).
using UnityEngine;

namespace TacticalAI
{
	public class HealthScript : MonoBehaviour
	{
		public float health = 100f;
		public bool CheckIsAIteam;
		/// <summary>The bot's hit box colliders.</summary>
		public Collider[] collidersToEnable;

		bool dead;

		public bool IsDead
		{
			get { return dead; }
		}

		/// <summary>Lowers health by amount; at zero the bot dies: it stops moving and fighting.</summary>
		public void Damage(float amount, bool isHeadshot)
		{
			if (dead)
				return;
			health -= amount;
			if (health > 0f)
				return;
			health = 0f;
			dead = true;
			BaseScript brain = GetComponent<BaseScript>();
			if (brain != null)
				brain.Die();
			GunScript gun = GetComponent<GunScript>();
			if (gun != null)
				gun.enabled = false;
			RotateToAimGunScript aim = GetComponent<RotateToAimGunScript>();
			if (aim != null)
				aim.enabled = false;
			TargetScript target = GetComponent<TargetScript>();
			if (target != null)
				target.enabled = false;
		}
	}

	public class HitBox : MonoBehaviour
	{
		public HealthScript myScript;
		public bool IsHead;
		public bool IsAITeam;

		void Awake()
		{
			if (myScript == null)
				myScript = GetComponentInParent<HealthScript>();
		}
	}
}
