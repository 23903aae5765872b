/*
 * Tracks the saved med-kit stock and uses one to restore the player to full health.
 */
using UnityEngine;
using UnityEngine.UI;

public class MedKitManager : MonoBehaviour 
{
	public int MedKitCount;
	
	public Text Text_MedKitCount;
	// Use this for initialization
	void Start () {
		MedKitCount = PlayerPrefs.GetInt(MyGamePrefs.TotalMedKit);
	}
	
	// Update is called once per frame
	void Update () {
		Text_MedKitCount.text = ""+MedKitCount;
	}
	
	public void CheckMedKit ()
	{
		if (PlayerPrefs.GetInt(MyGamePrefs.TotalMedKit) > 0)
		{
			// At full health no kit is spent; otherwise one is taken from the saved stock and
			// health goes to 100.
			if (PlayerManager.myScript.PlayerHealth < 100)
			{
				PlayerPrefs.SetInt(MyGamePrefs.TotalMedKit,PlayerPrefs.GetInt(MyGamePrefs.TotalMedKit)-1);
				MedKitCount = PlayerPrefs.GetInt(MyGamePrefs.TotalMedKit);
				PlayerManager.myScript.PlayerHealth = 100;
			}
		}
		else
		{
			print ("No Med Kits");
		}
	}
}
