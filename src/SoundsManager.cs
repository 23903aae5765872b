using UnityEngine;

public class SoundsManager : MonoBehaviour {

	public static SoundsManager myScript;

	public GameObject Sound_Bullet;

	public GameObject Sound_Die;
	void Awake()
	{
		// A copy made by loading a level again goes, so the one kept across scenes stays the only
		// one.
		if(myScript != null && myScript != this)
		{
			Destroy(gameObject);
			return;
		}
		myScript = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Stops all sounds.
	/// </summary>
	public void StopAllSounds()
	{
		// Only the bullet sound is stopped. PlayerDieCallHold plays Sound_Die straight after this.
		Sound_Bullet.GetComponent<AudioSource>().Stop();
	}
}
