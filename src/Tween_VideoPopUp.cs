/*
 * Shows a time or life popup by scaling it up elastically and pausing TimerScript through
 * Is_RunTimer. Is_OnlyOnce blocks any further popup until Hide_PopUps collapses both popups and
 * clears the flag.
 */
using UnityEngine;

public class Tween_VideoPopUp : MonoBehaviour
{
	public static Tween_VideoPopUp myScript;
	public GameObject Panel_TimePopUp;
	public GameObject Panel_LifePopUp;
	public bool Is_OnlyOnce;
	#region Methods
	void Awake()
	{
		myScript = this;
	}
	// Use this for initialization
	void Start ()
	{
		// The flag is cleared here so that the first popup can show.
		Is_OnlyOnce =false;
	}

	public void Show_TimePopUp()
	{
		if (!Is_OnlyOnce)
		{
			iTween.ScaleTo (Panel_TimePopUp.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
			Is_OnlyOnce = true;
			TimerScript.myScript.Is_RunTimer= false;
		}
	}

	public void Show_LifePopUp()
	{
		// The revive state is set even when Is_OnlyOnce blocks the popup itself.
		GameManager.myScript.CurrentGameState=GameManager.GameStates.At_Revive;
		if (!Is_OnlyOnce)
		{
			iTween.ScaleTo (Panel_LifePopUp.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.75, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
			Is_OnlyOnce = true;
			TimerScript.myScript.Is_RunTimer= false;
		}
	}

	public void Hide_PopUps()
	{
		// A time of 0 makes the collapse effectively instant, so the elastic ease has no visible
		// effect.
		iTween.ScaleTo (Panel_TimePopUp.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Panel_LifePopUp.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		Is_OnlyOnce =false;
	}
	#endregion
}
