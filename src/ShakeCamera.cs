using UnityEngine;

public class ShakeCamera : MonoBehaviour
{
    Vector3 position;
    public float positionShakeSpeed = 0.1f;
    public Vector3 positionShakeRange = new Vector3(0.1f,0.1f,0.1f);

	// Use this for initialization
	void Start ()
	{
        // The starting local position is the rest point. The shake offset is added to it each
        // frame, never accumulated.
        position = transform.localPosition;
	}

	// Update is called once per frame
	void Update ()
	{

		// A speed of zero or less leaves the camera where it is.
		if (positionShakeSpeed > 0)
			transform.localPosition = position + Vector3.Scale( SmoothRandom.GetVector3(positionShakeSpeed) , positionShakeRange);
	}
}
