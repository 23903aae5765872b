/*
 * Moves a CharacterController from summed touch and keyboard axes: steering turns the object about
 * its vertical axis, and throttle moves it along its facing.
 */
using UnityEngine;

public class CarMove : MonoBehaviour
{
	CharacterController controller;
	Transform m_Transform;

	void Awake()
	{
		controller = GetComponent<CharacterController>();
		m_Transform = transform;
	}

	void Update()
	{
		float h = TouchControlsKit.TCKInput.GetAxis("steeringWheel", TouchControlsKit.AxisType.X) + Input.GetAxis("Horizontal");
		float v = TouchControlsKit.TCKInput.GetAxis("moveJoystick", TouchControlsKit.AxisType.Y) + Input.GetAxis("Vertical");

		// Steering applies only while throttle is nonzero, so the object cannot turn in place.
		if(v != 0)
		m_Transform.Rotate(0f, h, 0f);
        
		// At v = 1 and a 0.02 second frame, it moves 5 × 0.02 = 0.1 units.
		Vector3 moveVector = m_Transform.forward * v * 5f;
		moveVector *= Time.deltaTime;
		
		controller.Move(moveVector);
	}
}
