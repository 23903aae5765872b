/*
 * Mutes audio, waits two seconds, then loads the scene named in StaticVariables._sSceneToLoad
 * asynchronously while Update fills a progress bar and a percentage text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingPage : MonoBehaviour {

	private AsyncOperation _async;

	[SerializeField]
	private Image _ProgressBarSlider;
	
	public Text txt_Loading1;
	public Text txt_Loading;
	
	private int length;
	
	private float timer = 0.0f;
	
	private string _str = "Loading";

	// Use this for initialization
	void Awake () 
	{
		AudioListener.volume = 0;
		if (Sound_Manager._instance)
		{
			Sound_Manager._instance.Stop_AllSounds();
		}
		
		
	}

	void Start ()
	{		
		Invoke("RequestToLoadNextScene",2f);
		
		_ProgressBarSlider.fillAmount = 0;
		txt_Loading1.text = "0 %";
	}

	private void RequestToLoadNextScene()
	{
		StartCoroutine(ieRequestToLoadNextScene());
	}

	private IEnumerator ieRequestToLoadNextScene()
	{
		if(StaticVariables._sSceneToLoad == string.Empty)
		{
		   // With no scene name, _async stays null and the bar stays at 0 %.
		   yield break;
		}

		_async = Application.LoadLevelAsync(StaticVariables._sSceneToLoad);
		yield return _async;
	}

	void Update () 
	{
		if(_async != null)
		{
			// Unity reports load progress up to 0.9 before the scene activates, so adding 0.1 lets
			// the bar fill: progress 0.45 shows 55 %.
			_ProgressBarSlider.fillAmount = _async.progress + 0.1f;
			txt_Loading1.text = string.Empty +(int)(_ProgressBarSlider.fillAmount*100)+" %";
		}
	}
	
	private void SetLoadingText ()
	{
		// Steps once per 0.1 s of accumulated frame time, cycling through four texts and returning
		// to plain text after the third dot.
		timer += Time.deltaTime;
		if ( timer >= 0.1f)
		{
			timer = 0;
			length++;
			if (length == 1)
			{
				_str = "Loading.";
			}
			else if (length == 2)
			{
				_str = "Loading..";
			}
			else if (length == 3)
			{
				_str = "Loading...";
			}
			else if (length == 4)
			{
				length = 0;
				_str = "Loading";
			}
			
			txt_Loading.text = _str;
		}
	}
}
