using System;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Camera rig: the Camera is a child, and its parent transform serves as the pivot.
/// </summary>
public class Pivot : FollowTarget
{
	protected Transform cam;
	protected Transform pivot;
	protected Vector3 lastTargetPosition;
	
    // Awake is called when the script instance is being loaded.
    protected virtual void Awake () 
    {
        // find the camera in the object hierarchy
	    cam = GetComponentInChildren<Camera>().transform;
	    // Requires a Camera among the children. Without one, GetComponentInChildren returns null
	    // and the transform access throws.
	    pivot = cam.parent;
	}


	protected override void Start()
	{
		// Calls the base so that auto-targeting of the player still runs.
		base.Start();
		// we override this method to ensure initialization is done after those in base classes.
		// initialization code for this concrete class can go here.
	}


	// Update is called once per frame
	protected virtual void Update () 
    {
        // Acts only when the application is not playing.
        if( ! Application.isPlaying )
        {
            // if we're in editmode, just snap to the correct position 
            if (target != null)
            {
                Follow(999f); // large delta time causes snap in Follow function
                lastTargetPosition = target.position;
	        }

            // ensure pivot is centered.
            if(Mathf.Abs(cam.localPosition.x) > 0.5f || Mathf.Abs(cam.localPosition.y) > 0.5f)
                cam.localPosition = Vector3.Scale(cam.localPosition, Vector3.forward);

            // Keeps only z of the camera's local position, so the camera sits on the pivot's
            // forward axis.
            cam.localPosition = Vector3.Scale(cam.localPosition, Vector3.forward);
		}
	}


	protected override void Follow(float deltaTime)
	{
		// you can override this in inheriting classes to provide additional control if required.
	}
}
