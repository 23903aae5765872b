using UnityEngine;

public class RotateObject : MonoBehaviour {

	public float RoteationSpeed;
	public bool mb_ZAxis;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// RoteationSpeed is in degrees per second, scaled by frame time; mb_ZAxis spins about the
		// forward axis instead of the up axis.
		transform.Rotate ((mb_ZAxis ? transform.forward : transform.up) * RoteationSpeed * Time.deltaTime);

	}
}
