/*
 * Sets the enemy health bar fill, and hides its background once the value drops to 0 or below.
 */
using UnityEngine;

public class EnemyHealthBar : MonoBehaviour {

	public static EnemyHealthBar myScript;

	public UnityEngine.UI.Image HealthBar;
	public UnityEngine.UI.Image HealthBarBG;

	void Awake()
	{
		myScript = this;
	}


	public void ShowBarPercentage(float Value)
	{
		if(Value > 0)
		{
            HealthBarBG.GetComponent<UnityEngine.UI.Image>().enabled = true;
        }
		else 
		{
            HealthBarBG.GetComponent<UnityEngine.UI.Image>().enabled = false;
        }

		// Image.fillAmount is clamped by Unity to 0..1, so Value reads as a fraction, with 0.5
		// meaning half full.
		HealthBar.fillAmount = Value;
	}


}
