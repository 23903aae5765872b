using UnityEngine;

namespace Examples
{
	public class TwoDGun : MonoBehaviour 
	{
		
		// prefab for rocket
		public Rigidbody2D rocket;	
		public float speed = 20f;
		
		TwoDPlayerControl playerCtrl;
		Animator anim;
		
		
		void Awake () {
			// Setting up the references.
			anim = transform.root.gameObject.GetComponent<Animator>();
			playerCtrl = transform.root.GetComponent<TwoDPlayerControl>();
		}
		
		
		void Update () {

			// Fires once per press, only on the frame the button goes down.
			if (TouchControlsKit.TCKInput.GetButtonDown ("shootButton")) {
				
				// ... set the animator Shoot trigger parameter.
				anim.SetTrigger("Shoot");
				
				// If the player is facing right...
				if(playerCtrl.facingRight)
				{
					// ... instantiate the rocket facing right and set it's velocity to the right. 
					Rigidbody2D bulletInstance = Instantiate(rocket, transform.position, Quaternion.Euler(new Vector3(0,0,0)));
					bulletInstance.velocity = new Vector2(speed, 0);
				}
				else
				{
					// Otherwise instantiate the rocket facing left and set it's velocity to the left.
					Rigidbody2D bulletInstance = Instantiate(rocket, transform.position, Quaternion.Euler(new Vector3(0,0,180f)));
					bulletInstance.velocity = new Vector2(-speed, 0);
				}
			}
			
		}
	}
}
