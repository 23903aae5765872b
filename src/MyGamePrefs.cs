/*
 * Holds the string keys under which game progress is saved with PlayerPrefs, as MedKitManager does
 * with TotalMedKit. Changing a value points reads at a new key, which returns the default, so data
 * saved under the old key is no longer read.
 */
using UnityEngine;

public class MyGamePrefs : MonoBehaviour {

	
	/// <summary>
	/// The fields are static but not readonly, so assigning one at run time redirects every later
	/// save and load that uses it.
	/// </summary>
	public static string SelectedLevel = "SelectedLevelA";
	
	public static string SelectedGun = "SelectedGunA";
	public static string SelectedGunType = "SelectedGunTypeA";
	
	public static string TotalCash = "TotalCashA";
	public static string TotalBadge = "TotalBadgeB";
	public static string TotalGrenades = "TotalGrenadesA";
	public static string TotalFireBottles = "TotalFireBottlesA";
	public static string TotalMedKit = "TotalMedKitC";
	
	public static string HelpInLevel = "HelpInLevelA";
	public static string UnlockedLevels = "UnlockedLevels"; 
	
	public static string EnergyTime = "EnergyTimeA";
	
	public static string PlayerEnergy = "PlayerEnergyA";
	
	public static string PreviousBonus = "PreviousBonusA";
	public static string BonusTaken = "BonusTakenA";
	/// <summary>
	/// Ten keys each for sniper and assault gun unlocks; index 0 holds the key ending in 1.
	/// </summary>
	public static string[] UnlckGuns_Sniper = {"UnlckGuns_Sniper1", "UnlckGuns_Sniper2", "UnlckGuns_Sniper3", "UnlckGuns_Sniper4","UnlckGuns_Sniper5",
													"UnlckGuns_Sniper6", "UnlckGuns_Sniper7", "UnlckGuns_Sniper8", "UnlckGuns_Sniper9","UnlckGuns_Sniper10"};
	public static string[] UnlckGuns_Assaults = {"UnlckGuns_Assaults1", "UnlckGuns_Assaults2", "UnlckGuns_Assaults3", "UnlckGuns_Assaults4","UnlckGuns_Assaults5",
													"UnlckGuns_Assaults6", "UnlckGuns_Assaults7", "UnlckGuns_Assaults8", "UnlckGuns_Assaults9","UnlckGuns_Assaults10"};
	
	/// <summary>
	/// One key per level for 50 levels, again offset by one: index 0 is StarCount1, so a 1-based
	/// level number needs subtracting one.
	/// </summary>
	public static string [] StarCount = {"StarCount1","StarCount2","StarCount3","StarCount4","StarCount5","StarCount6","StarCount7","StarCount8","StarCount9","StarCount10",
										"StarCount11","StarCount12","StarCount13","StarCount14","StarCount15","StarCount16","StarCount17","StarCount18","StarCount19","StarCount20",
										"StarCount21","StarCount22","StarCount23","StarCount24","StarCount25","StarCount26","StarCount27","StarCount28","StarCount29","StarCount30",
										"StarCount31","StarCount32","StarCount33","StarCount34","StarCount35","StarCount36","StarCount37","StarCount38","StarCount39","StarCount40",
										"StarCount41","StarCount42","StarCount43","StarCount44","StarCount45","StarCount46","StarCount47","StarCount48","StarCount49","StarCount50"};
	
	public static string Is_Rated = "Is_RatedA";
	public static string Is_Shared = "Is_SharedB";
	public static string Is_RewardShared = "Is_RewardSharedC";
	
	public static string Is_NeedHelp = "Is_NeedHelpS";
	
	public static string LastDayTime = "LastDayTimeA";
	public static string IntroNeed = "IntroNeedA";
}
