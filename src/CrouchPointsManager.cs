/*
 * Shows or hides this point's child particle systems by the player's distance. Start resolves the
 * player once, and every frame after that Update sizes the particles: 0.15 when the player is
 * within DistanceMax, 0 when the player is within 1 unit or outside the range. The distance uses
 * localPosition values, so it matches world distance only when both objects' parents share one
 * coordinate space.
 */
using UnityEngine;

public class CrouchPointsManager : MonoBehaviour {

    public static CrouchPointsManager myScript;

	public float DistanceMax;
	public GameObject Target;
	public GameObject TempTarget;
	public float  DistanceIs;
	public ParticleSystem[] obj;

	void Awake()
	{
		myScript = this;
		gameObject.tag = "CrouchPoint";
	}



	// Use this for initialization
	void Start () {

		TempTarget = GameObject.FindGameObjectWithTag ("Player").gameObject;

		// When the tagged object is the child named "PlayerCollider", its parent is tracked
		// instead, so distances are measured to the player root.
		if (TempTarget.transform.name == "PlayerCollider")
		{
			Target = TempTarget.transform.parent.gameObject;
		}
		else
		{
			Target = GameObject.FindGameObjectWithTag ("Player").gameObject;
		}
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Target!=null)
		{
			CrouchPointCall ();
		}
		
	}

	public void CrouchPointCall()
	{
		DistanceIs = Vector3.Distance (transform.gameObject.transform.localPosition , Target.transform.localPosition);
		
		if (DistanceIs <= DistanceMax) {
			gameObject.tag = "CrouchPoint";

			
			// Partical System Methods
				obj	= GetComponentsInChildren<ParticleSystem>(true);
				foreach(ParticleSystem o	in obj)
				{
					if(o.gameObject.GetComponent<ParticleSystem>()!=null)
					{
						o.gameObject.GetComponent<ParticleSystem>().startSize = .15f;
					}
				}
				
				// This check runs after the 0.15 pass and overrides it. With DistanceMax 5, a
				// distance of 3 gives 0.15 and a distance of 0.8 gives 0.
				if(DistanceIs<=1f)
				{
					foreach(ParticleSystem o	in obj)
					{
						if(o.gameObject.GetComponent<ParticleSystem>()!=null)
						{
							o.gameObject.GetComponent<ParticleSystem>().startSize = 0;
						}
					}
				}



		}
		else
		{
			// Out of range, every child system is sized 0.
			obj	= GetComponentsInChildren<ParticleSystem>(true);
			foreach(ParticleSystem o	in obj)
			{
				if(o.gameObject.GetComponent<ParticleSystem>()!=null)
				{
					o.gameObject.GetComponent<ParticleSystem>().startSize = 0;
				}
			}
		}
		
		
	}
}
