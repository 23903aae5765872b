using UnityEngine;

public class SoundsManager : MonoBehaviour {

	public static SoundsManager myScript;

	public GameObject Sound_Bullet;

	public GameObject Sound_Die;
	void Awake()
	{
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
