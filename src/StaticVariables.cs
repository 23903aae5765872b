using UnityEngine;

/// <summary>
/// Static access to saved settings and progress. Every property reads or writes PlayerPrefs
/// directly and returns the shown default when the key is missing.
/// </summary>
public class StaticVariables : MonoBehaviour {

	/// <summary>
	/// Renaming a key string leaves the old saved value behind, and reads fall back to the default.
	/// </summary>
	private static string _sTotalCoins ="TotalCoinsA";
	private static string _sSelectedGun ="SelectedSharkA";
	private static string _sSelectedLevel = "SelectedLevelA";
	private static string _sUnlockedLevels = "UnlockedLevelsA";
	
	#region Strings		
	public static string strUnlockedGunRef ="11111111111111111111";

	#endregion

	#region Properties

	public static  float _fSensVal
	{
		set{ PlayerPrefs.SetFloat("SensVal",value); }
		// Sensitivity is 3 until the player changes it.
		get{ return PlayerPrefs.GetFloat("SensVal",3); }
	}

	public static int _iGrenedeCount
	{
		set{ PlayerPrefs.SetInt("GrenedeCount",value); }
		// On first run the player has 2 grenades and 1 fire bottle.
		get{ return PlayerPrefs.GetInt("GrenedeCount",2); }
	}
	
	public static int _iFireBottleCount
	{
		set{ PlayerPrefs.SetInt("FireBottle",value); }
		get{ return PlayerPrefs.GetInt("FireBottle",1); }
	}
	
	public static string _sSceneToLoad = "0_Menu";
	
	public static  bool mb_ShowLevelsel = false;

	/// <summary>
	/// The level arrays below use 1-based numbers. Together they list each level from 1 to 15 once.
	/// </summary>
	public static	int mi_TotalLevels = 15;

	/// <summary>
	/// Gets or sets the total coins.
	/// </summary>
	/// <value>The total coins.</value>
	public static	int mi_TotalCoins
	{
		set{ PlayerPrefs.SetInt(_sTotalCoins,value); }
		get{ return PlayerPrefs.GetInt(_sTotalCoins,0); }
	}

	
	/// <summary>
	/// Gets or sets the index of the selected gun.
	/// </summary>
	/// <value>The index of the selected gun.</value>
	public static	int mi_SelectedGun
	{
		set{ PlayerPrefs.SetInt(_sSelectedGun,value); }
		get{ return PlayerPrefs.GetInt(_sSelectedGun,1); }
	}


	/// <summary>
	/// Gets or sets the index of the Current level.
	/// </summary>
	/// <value>The index of the Current level.</value>
	public static	int mi_CurrentLevel
	{
		set{ PlayerPrefs.SetInt(_sSelectedLevel,value); }
		// Levels are 1-based. PlayerManager gives level 1 fixed damage.
		get{ return PlayerPrefs.GetInt(_sSelectedLevel,1); }
	}

	/// <summary>
	/// Gets or sets the index of the Unlocked levels.
	/// </summary>
	/// <value>The index of the Unlocked Levels.</value>
	public static	int mi_UnlockedLevels
	{
		set{ PlayerPrefs.SetInt(_sUnlockedLevels ,value); }
		// One level is unlocked on first run.
		get{ return PlayerPrefs.GetInt(_sUnlockedLevels,1); }
	}

	
	/// <summary>
	/// Gets or sets the unlock flags of the dinos.
	/// </summary>
	/// <value>The unlock flags of the dinos.</value>
	public static string strUnlockedDinos
	{
		set{ PlayerPrefs.SetString("strUnlockedSDinos",value); }
		// One character per slot. The default sets only the first slot.
		get{ return PlayerPrefs.GetString("strUnlockedSDinos",("10000000000000000000")); }
	}
	
	#endregion

	/// <summary>
	/// The index of the enviroments.
	/// </summary>
	public static	int[] _iMudEnviLevels = {1,5,8,12};
	public static	int[] _iMilitaryLevels = {2,4,6,9,11,13,15};
	public static	int[] _iCityLevels = {3,7,10,14};


	#region Strings

	private static string str_SoundStatus="SC_Sound";
	
	public static string _SHelpDone="HelpDone";
	
	#endregion	

	
	#region Properties

	public static int _iSoundStatus
		{
		set
		{
			PlayerPrefs.SetInt(str_SoundStatus,value);
		}
		get
		{
			// Default 1 means sound is on at first run and AudioListener volume is full.
			return PlayerPrefs.GetInt(str_SoundStatus,1);
		}
	}

	public static	int _iHelpDone
	{
		set
		{
			PlayerPrefs.SetInt(_SHelpDone,value);
		}
		get
		{
			// Stays 0 until something stores another value.
			return PlayerPrefs.GetInt(_SHelpDone,0);
		}
	}
	
	#endregion
}
