using UnityEngine;
using System.Collections.Generic;

public class EnableAI : MonoBehaviour {

    public List<GameObject> mlist_AI;

	/// <summary>
	/// Activates every listed AI each time this object is enabled.
	/// </summary>
	void OnEnable()
	{
		for(int i=0; i<mlist_AI.Count; i++)
		{
			mlist_AI[i].SetActive(true);
		}
	}


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
