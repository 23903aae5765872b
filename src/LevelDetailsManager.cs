using UnityEngine;

/// <summary>
/// Holds per-level type and reward arrays, filled in the Inspector.
/// </summary>
public class LevelDetailsManager : MonoBehaviour 
{
	public static LevelDetailsManager myScript;
	
	public int[] LevelType;
	public Vector2[] LevelReward;
	
	void Awake ()
	{
		myScript = this;
	}
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
