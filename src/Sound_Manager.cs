using UnityEngine;
using System.Collections.Generic;

public class Sound_Manager : MonoBehaviour {

	public static Sound_Manager _instance;

	[Header("Default Sounds:")]

	public AudioSource Sound_Menu;
	public AudioSource Sound_PlayBG;
	public AudioSource Sound_LeveFail;
	public AudioSource Sound_Levelcomplete;
	public AudioSource Sound_Button;
	public AudioSource Sound_Bullet;
	public AudioSource Sound_Explosion;

	[HideInInspector]
	public List<AudioSource>mlist_Sounds;


	void Awake()
	{
		// A copy made by loading the scene again goes, so the one kept across scenes stays the
		// only one.
		if(_instance != null && _instance != this)
		{
			Destroy(gameObject);
			return;
		}
		_instance = this;
		// Survives scene loads.
		DontDestroyOnLoad(this);

		// Each direct child is expected to carry an AudioSource, since Stop_AllSounds calls Stop
		// on every entry.
		for(int i = 0; i < transform.childCount; i ++)
		{
			mlist_Sounds.Add(transform.GetChild(i).gameObject.GetComponent<AudioSource>());
		}
	}

	void OnEnable()
	{
		if(_instance == null)
		{
			_instance =this;
		}
	}
	void OnDisable()
	{
		// Clears the static only if it still points here, so a copy that goes leaves the kept
		// one.
		if(_instance == this)
		{
			_instance = null;
		}
	}


	public void Stop_AllSounds()
	{
		for(int i = 0; i < mlist_Sounds.Count;i ++)
		{
			mlist_Sounds[i].Stop();
		}
	}

	public void ChangeSoundState()
	{
		if(StaticVariables._iSoundStatus == 1)
		{
			StaticVariables._iSoundStatus = 0;
		}
		else
		{
			StaticVariables._iSoundStatus = 1;
		}
		
		// The stored 0 or 1 is used directly as global volume: muted or full.
		AudioListener.volume = StaticVariables._iSoundStatus;
	}
}
