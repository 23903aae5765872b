/*
 * Picks the level to play, the inspector value in test mode and otherwise
 * StaticVariables.mi_CurrentLevel, and from it sets the timer, the start point, the single active
 * level object and the player position.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	
	public static LevelManager myScript;
	
	public bool Is_Test;
	public bool Is_NeedForMobile;
	
	public int SelectedLevel;
	
	public GameObject[] LevelObjs;
	public GameObject[] LevelPositions;
	
	public GameObject CurrentLevelPos;
	
	void Awake ()
	{
		myScript = this;
	}
	// Use this for initialization
	void Start () 
	{
		if (Is_Test)
		{
			SelectedLevel = SelectedLevel;
		}
		else
		{
			SelectedLevel = StaticVariables.mi_CurrentLevel;
		}
		
		Debug.Log ("---- My Level :::: "+SelectedLevel);

		// Levels are 1-based, so level 1 reads index 0 of LevelTime and LevelPositions; a level of
		// 0 is out of range.
		TimerScript.myScript.TimerTimeInSec = GameManager.myScript.LevelTime[SelectedLevel -1];
		
		CurrentLevelPos = LevelPositions[SelectedLevel-1];
		
		SetLevelObj();
		
		PlayerManager.myScript.SetPlayerPosition();
	}

	void SetLevelObj ()
	{
		for (int i=0;i<LevelObjs.Length;i++)
		{
			if (i == SelectedLevel-1)
			{
				LevelObjs[SelectedLevel-1].gameObject.SetActive(true);
				GameManager.myScript.scr_LevelInfo = LevelObjs[SelectedLevel - 1].GetComponent<LevelInfo>();
			}
			else
			{
				LevelObjs[i].gameObject.SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
