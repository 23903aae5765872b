using UnityEngine;

public class RetryCS : MonoBehaviour {

	public static RetryCS myScript;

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

	public void LoadScene()
	{
		// Reloads the scene that is loaded now, so the level restarts from its scene state.
		Application.LoadLevel (Application.loadedLevelName);
	}

}
