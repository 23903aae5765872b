using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's countdown. It runs from the start and counts down in game time while the game is
/// in play. At zero the level ends on time: the revive prompt and the time pop-up show.
/// </summary>
public class TimerScript : MonoBehaviour {

	public static TimerScript myScript;

	public float TimerTimeInSec;
	public bool Is_RunTimer;

	void Awake()
	{
		myScript = this;
	}

	void Start ()
	{
		Is_RunTimer = true;
	}

	void Update ()
	{
		if(Is_RunTimer && GameManager.myScript.CurrentGameState == GameManager.GameStates.At_InGame)
		{
			TimerTimeInSec -= Time.deltaTime;
			if(TimerTimeInSec <= 0)
			{
				TimerTimeInSec = 0;
				Is_RunTimer = false;

				// The time-based twin of PlayerManager's zero-health end.
				PlayAreaManager.myScript._isHealthBased = false;
				PlayAreaManager.myScript.Call_Revive();
				Tween_VideoPopUp.myScript.Show_TimePopUp();
			}
		}
		// For example, 75.4 seconds left shows "1:15".
		int _secs = (int)TimerTimeInSec;
		PlayAreaManager.myScript.Text_Timer.GetComponent<Text>().text = (_secs / 60) + ":" + (_secs % 60).ToString("00");
	}

	/// <summary>
	/// Gives back the selected level's full time and runs the timer again.
	/// </summary>
	public void ResetTimerFromVideo()
	{
		TimerTimeInSec = GameManager.myScript.LevelTime[LevelManager.myScript.SelectedLevel - 1];
		Is_RunTimer = true;
	}
}
