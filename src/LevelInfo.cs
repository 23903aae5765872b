/*
 * Drives a level's enemy waves. Awake counts the child objects under every wave's enemy holder for
 * the total target text and opens wave 0. Check_LevelTargets counts down the current wave once per
 * call and, on reaching zero, either opens the next wave and moves the player's target position
 * or, after the last wave, marks the level complete.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelInfo : MonoBehaviour {

	public static LevelInfo _instance;
	
	[System.Serializable]
	public class LevelData
	{
		public Waves[] m_Waves;
	}
	[System.Serializable]
	public class Waves
	{
		public GameObject mg_WaveObj;
		public GameObject mg_EnemyObj;
		public List<GameObject> mlist_Enemies;
		public Transform mt_PlayerPos;
		public int mi_TargetsinWaves;
	}

	public LevelData m_LevelData;
	
	 public int mi_TotalEnemies;
	
	public bool mb_VulcanNeed;
	public GameObject mg_VulcanGun;
	public Transform _tVulcanPos;
	
	// Use this for initialization
	void Awake () {
		_instance = this;
		for (int mi_WaveCount = 0; mi_WaveCount < m_LevelData.m_Waves.Length; mi_WaveCount++ )
		{
			// Example: waves with 3 and 4 enemy children give a total of 7.
			mi_TotalEnemies += m_LevelData.m_Waves[mi_WaveCount].mg_EnemyObj.transform.childCount;
		}
		
		// Needs PlayAreaManager.myScript assigned before this Awake runs.
		PlayAreaManager.myScript.Text_Totaltargets.text = PlayAreaManager.myScript._iTargetDoneCount+" / "+mi_TotalEnemies;
		Set_Target();
	}
	void Start () {
	
	}
	
	public int _iWavenum;
	
	public void Set_Target ()
	{
		if (_iWavenum >0)
		{
			m_LevelData.m_Waves[_iWavenum-1].mg_WaveObj.SetActive(false);
		}
		m_LevelData.m_Waves[_iWavenum].mg_WaveObj.SetActive(true);
		// Entries already in mlist_Enemies stay in the list, so they count as targets too.
		for (int i=0;i<m_LevelData.m_Waves[_iWavenum].mg_EnemyObj.transform.childCount;i++)
		{
			m_LevelData.m_Waves[_iWavenum].mlist_Enemies.Add(m_LevelData.m_Waves[_iWavenum].mg_EnemyObj.transform.GetChild(i).transform.gameObject);
		}
		m_LevelData.m_Waves[_iWavenum].mi_TargetsinWaves = m_LevelData.m_Waves[_iWavenum].mlist_Enemies.Count;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.C))
		{
			Check_LevelTargets();
		}
	}

	private int _iKilledCount;
	
	public void Check_LevelTargets ()
	{
		if (m_LevelData.m_Waves[_iWavenum].mi_TargetsinWaves >0)
		{
			m_LevelData.m_Waves[_iWavenum].mi_TargetsinWaves --;
			_iKilledCount ++;
			PlayAreaManager.myScript._iTargetDoneCount = _iKilledCount;
			PlayAreaManager.myScript.UpdateTargetText();
			
			if (m_LevelData.m_Waves[_iWavenum].mi_TargetsinWaves == 0)
			{
				if (m_LevelData.m_Waves.Length == (_iWavenum+1))
				{
					// Once the state is At_LC or At_LF, further calls do not queue Call_LC again.
					if (GameManager.myScript.CurrentGameState != GameManager.GameStates.At_LC && GameManager.myScript.CurrentGameState != GameManager.GameStates.At_LF)
					{
						Debug.Log ("---- Level Tareget Done :::: LC");
						
						GameManager.myScript.CurrentGameState = GameManager.GameStates.At_LC; 
					
						PlayAreaManager.myScript.Invoke("Call_LC",2f);
					}
				}
				else
				{
					_iWavenum ++;
					Set_Target();
					Debug.Log ("---- Activate Next Wave :::: "+_iWavenum);
					TPS_Controls.myScript.Invoke("GotoNextWave",1f);
					if (m_LevelData.m_Waves[_iWavenum].mt_PlayerPos != null)
					{
						// _tCurrentPos is set now, one second before GotoNextWave is invoked.
						TPS_Controls.myScript._tCurrentPos = m_LevelData.m_Waves[_iWavenum].mt_PlayerPos;
					}
				}
			}
		}
		else
		{
			
		}
	}
	
	public void AssignPlayer ()
	{
		
	}
}
