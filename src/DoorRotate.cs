/*
 * The first time a Player-tagged collider enters the trigger, Rotate_obj is rotated linearly to z
 * 280 after 0.4 s. Is_Rotate blocks any repeat.
 */
using UnityEngine;

public class DoorRotate : MonoBehaviour {

    public static DoorRotate myScript;

	public GameObject Rotate_obj;

	private bool Is_Rotate;

	void Awake()
	{
				myScript = this;
		}

	void OnTriggerEnter(Collider _obj)
	{
		if(_obj.transform.tag == "Player" && Is_Rotate == false)
		{
			Debug.Log ("Entered---");
			Is_Rotate = true;
			iTween.RotateTo(Rotate_obj.gameObject,iTween.Hash("z", 280, "easeType", iTween.EaseType.linear,"delay",.4));
		}
	}
	
}
