// Stand-in for the Tactical Shooter AI package: the bot's aiming, sound, cover-finding and
// animation components. AIproperties only switches them on and off; they hold nothing.
using UnityEngine;

namespace TacticalAI
{
	public class RotateToAimGunScript : MonoBehaviour
	{
	}

	public class SoundScript : MonoBehaviour
	{
	}

	public class CoverFinderScript : MonoBehaviour
	{
	}

	public class AnimationScript : MonoBehaviour
	{
	}
}
