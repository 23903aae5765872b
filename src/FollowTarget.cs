using UnityEngine;

/// <summary>
/// Base class for rigs that follow a target. Subclasses supply Follow, which is called from
/// FixedUpdate.
/// </summary>
public abstract class FollowTarget : MonoBehaviour
{
    [SerializeField] public Transform target;            // The target object to follow
    [SerializeField] private bool autoTargetPlayer = true;       // Whether the object tagged "Player" should be targeted automatically.

    protected virtual void Start()
    {
        // if auto targeting is used, find the object tagged "Player"
        // any class inheriting from this should call base.Start() to perform this action!
        if (autoTargetPlayer)
        {
            FindTargetPlayer();
        }
    }


    private void FixedUpdate()
    {
        if (autoTargetPlayer)
        {
            // FindTargetPlayer searches when target is null or inactive; an inactive target is
            // kept only while no active object is tagged Player.
            if (target == null || !target.gameObject.activeSelf)
            {
                FindTargetPlayer();
            }
        }

        // Follows only a target with a non-kinematic Rigidbody. A target without one is never
        // followed here.
        if (target != null && target.GetComponent<Rigidbody>() != null && !target.GetComponent<Rigidbody>().isKinematic)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed timestep.
            Follow(Time.deltaTime);
        }
    }


    public void FindTargetPlayer()
    {
        // auto target an object tagged player, if no target has been assigned or it is inactive
        if (target == null || !target.gameObject.activeSelf)
        {
            GameObject targetObject = GameObject.FindGameObjectWithTag("Player");
            if (targetObject)
            {
                SetTarget(targetObject.transform);
            }
        }
    }


    public virtual void SetTarget(Transform newTransform)
    {
        target = newTransform;
    }


    public Transform Target
    {
        get { return target; }
    }


    protected abstract void Follow(float deltaTime);
}
