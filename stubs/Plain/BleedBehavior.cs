// Stand-in for the blood screen effect's BleedBehavior: BloodAmount is how much blood would cover
// the screen. Nothing is drawn.
using UnityEngine;

public class BleedBehavior : MonoBehaviour
{
	public static float BloodAmount;
}
