using UnityEngine;

public class DestroyGameObject : MonoBehaviour {

    public static DestroyGameObject myScript;

	public GameObject[] DelObj;
	void Awake()
	{
				myScript = this;
		}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Runs on every enable and destroys each object listed in DelObj.
	/// </summary>
	void OnEnable()
	{
		for(int i=0; i<DelObj.Length; i++)
		{
			Destroy(DelObj[i]);
		}
	}
}
