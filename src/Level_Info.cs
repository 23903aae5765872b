/*
 * Runs enemy waves for a level: each wave's enemy objects are loaded into Enemies_in_Wave. The
 * wave can be put on alert once, and when the list is empty play moves on to the next wave. When
 * the waves run out, the level is won. Awake publishes the static instance and Start fills the
 * list for the starting wave. checkEnemies advances CurrentWave and calls Check_WaveEnemies, which
 * also turns on each enemy's parent object.
 */
using UnityEngine;
using System.Collections.Generic;

public class Level_Info : MonoBehaviour {

	public static Level_Info myScript;
	public Waves[] Total_Waves;
	public List <GameObject> Enemies_in_Wave;
	public int CurrentWave;

	public bool Is_EnemiesAlert;

	void Awake () {
			
		myScript = this;
	}

	
	void Start () {
	
		// The outer loop runs once, for index CurrentWave; with CurrentWave 0 and three enemies in
		// wave 0, the list gets those three.
		for(int i = CurrentWave; i <= CurrentWave;i++)
		{
			for(int j = 0; j <= Total_Waves[CurrentWave].Enemies.Length - 1;j++)
			{
				Enemies_in_Wave.Add(Total_Waves[CurrentWave].Enemies[j]);
			}
		}
	}

	public void MakingAlertEnemy()
	{
		// Is_EnemiesAlert limits the alert to once per wave.
		if(!Is_EnemiesAlert)
		{
			Is_EnemiesAlert = true;

			foreach(GameObject g in Enemies_in_Wave)
			{
				if(g.GetComponent<EnemyStatus>() != null)
				{
					g.GetComponent<EnemyStatus>().CurrentEnemyState = EnemyStatus.EnemyState.Alert;
					
				}
				Debug.Log("All Alerted");

			}
			
		}
	}
	void Update () {
	
	}



	public void checkEnemies()
	{
		if(Enemies_in_Wave.Count == 0)
		{
			Debug.Log("LevelInfo---NextWave");

			CurrentWave ++;
			Check_WaveEnemies();
			// Cleared after loading the next wave so that wave can be alerted again.
			Is_EnemiesAlert = false;
		}
	}

	[System.Serializable]
	public class Waves
	{
		public string WaveName;
		public GameObject []Enemies;
		
	}

	public void Check_WaveEnemies()
	{
		Debug.Log("Current Wave---"+(CurrentWave + 1));
		// With three waves, CurrentWave 3 falls through to the win branch.
		if(CurrentWave < Total_Waves.Length)
		{
		for(int i = CurrentWave; i <= CurrentWave;i++)
		{
			for(int j = 0; j <= Total_Waves[CurrentWave].Enemies.Length - 1;j++)
			{
					Enemies_in_Wave.Add(Total_Waves[CurrentWave].Enemies[j]);
					Enemies_in_Wave[j].gameObject.transform.parent.gameObject.SetActive(true);
			}
		}
		}
		else
		{
			// The win is skipped if the level has already failed or completed.
			if(GameManager.myScript.CurrentGameState != GameManager.GameStates.At_LF 
			   && GameManager.myScript.CurrentGameState != GameManager.GameStates.At_LC)
			{
				GameManager.myScript.LevelWin_Call(2f);
			}
		
		}
	}
}
