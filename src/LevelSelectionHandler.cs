using UnityEngine;

/// <summary>
/// Level select. Each level button shows open or locked, and an open level's button opens the
/// upgrade page for that level. MenuHandler reaches this page through _instance.
/// </summary>
public class LevelSelectionHandler : MonoBehaviour {

	public static LevelSelectionHandler _instance;

	/// <summary>
	/// Index 0 is level 1. mg_Locks[a] is the lock image shown on mg_LevelBtns[a] while that level
	/// is locked.
	/// </summary>
	public GameObject[] mg_LevelBtns;
	public GameObject[] mg_Locks;

	/// <summary>
	/// The scrolled list of buttons, moved left by mf_ScrollStep for each level before the newest
	/// open one.
	/// </summary>
	public RectTransform mr_ScrollContent;
	public float mf_ScrollStep;

	void Awake ()
	{
		_instance = this;
	}

	public void Set_ScrollOnPosition()
	{
		for (int a = 0; a < mg_LevelBtns.Length; a++)
		{
			mg_Locks[a].SetActive(a + 1 > StaticVariables.mi_UnlockedLevels);
		}

		mr_ScrollContent.anchoredPosition = new Vector2(-(StaticVariables.mi_UnlockedLevels - 1) * mf_ScrollStep, mr_ScrollContent.anchoredPosition.y);
	}

	/// <summary>
	/// Takes the button's name, "Btn_Level1" to "Btn_Level15". A locked level does nothing.
	/// </summary>
	public void OnBtnClick(string _str)
	{
		if (Sound_Manager._instance)
		{
			Sound_Manager._instance.Sound_Button.GetComponent<AudioSource>().Play();
		}

		int _level = int.Parse(_str.Substring("Btn_Level".Length));
		if (_level <= StaticVariables.mi_UnlockedLevels)
		{
			StaticVariables.mi_CurrentLevel = _level;
			MenuHandler._instance.Call_Upgrade(true);
		}
	}
}
