// Stand-in for the TouchControlsKit package's 2D example player (read by Examples/TwoDGun.cs):
// it faces right until the horizontal axis (keys or the "moveJoystick" control) turns it, and
// turning mirrors its x scale.
using UnityEngine;
using TouchControlsKit;

namespace Examples
{
	public class TwoDPlayerControl : MonoBehaviour
	{
		public bool facingRight = true;

		void Update()
		{
			float h = Input.GetAxis("Horizontal") + TCKInput.GetAxis("moveJoystick", AxisType.X);
			if ((h > 0f && !facingRight) || (h < 0f && facingRight))
				Flip();
		}

		void Flip()
		{
			facingRight = !facingRight;
			Vector3 scale = transform.localScale;
			scale.x *= -1f;
			transform.localScale = scale;
		}
	}
}
