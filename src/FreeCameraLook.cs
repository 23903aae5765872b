using UnityEngine;

/// <summary>
/// The player's camera rig. Once Is_StartCam is set, the swipe touchpad turns the rig (yaw) and
/// its pivot (pitch), scaled by the stored sensitivity.
/// </summary>
public class FreeCameraLook : Pivot
{
	public static FreeCameraLook myScript;

	public GameObject Swipe_JoyStick2;

	public bool Is_StartCam;

	public float lookAngle;
	public float tiltAngle;

	[SerializeField] private float moveSpeed = 5f;
	[SerializeField] private float tiltMax = 75f;
	[SerializeField] private float tiltMin = 45f;

	protected override void Awake()
	{
		base.Awake();
		myScript = this;
	}

	protected override void Update()
	{
		base.Update();
		if(Is_StartCam)
		{
			HandleRotationMovement();
		}
	}

	protected override void Follow(float deltaTime)
	{
		transform.position = Vector3.Lerp(transform.position, target.position, deltaTime * moveSpeed);
	}

	void HandleRotationMovement()
	{
		TouchControlsKit.TCKTouchpad _pad = Swipe_JoyStick2.GetComponent<TouchControlsKit.TCKTouchpad>();

		lookAngle += _pad.Value_X * StaticVariables._fSensVal;
		transform.rotation = Quaternion.Euler(0f, lookAngle, 0f);

		// Swiping up looks up. The pitch stays between -tiltMin and tiltMax.
		tiltAngle -= _pad.Value_Y * StaticVariables._fSensVal;
		tiltAngle = Mathf.Clamp(tiltAngle, -tiltMin, tiltMax);
		pivot.localRotation = Quaternion.Euler(tiltAngle, 0f, 0f);
	}
}
