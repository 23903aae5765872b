// Stand-in for the Tactical Shooter AI package: GunScript, the bot's weapon settings that
// AIproperties fills in (bullet type code, team, damage dealt).
using UnityEngine;

namespace TacticalAI
{
	public class GunScript : MonoBehaviour
	{
		public int Bullettypevalue;
		public AIproperties _AIpropertiesref;
		public bool IsAITeam;
		public float Applydamagevalue;
		public float Applydamagetoplayer;
	}
}
