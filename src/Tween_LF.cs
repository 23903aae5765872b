/*
 * Plays an intro one second after start. The title scales up, DownPanel slides to local x 0, and
 * Mask_LF grows to a height of 400, all with elastic easing and the mask starting last. myScript
 * refers to whichever instance ran Awake last.
 */
using UnityEngine;

public class Tween_LF : MonoBehaviour
{
	public static Tween_LF myScript;
	public GameObject Ttl;
	public GameObject DownPanel;
	public GameObject Mask_LF;

	#region Methods
	void Awake()
	{
		myScript = this;
	}

	// Use this for initialization
	void Start ()
	{
		// LF_In is looked up by name, so renaming it stops the intro silently.
		Invoke ("LF_In", 1);
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	void OnEabled()
	{
	}

	public void LF_In()
	{
		iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 1,"y", 1, "time", 0.75, "islocal", true, "delay", 0.25, "easetype", iTween.EaseType.easeOutElastic));
		iTween.MoveTo (DownPanel.gameObject,iTween.Hash("x",0,"time", 0.75, "islocal", true, "delay", 0.25, "easetype", iTween.EaseType.easeOutElastic));

		// A float is tweened here instead of the RectTransform, and RectValueLF applies it as
		// sizeDelta.y each frame.
		iTween.ValueTo (gameObject, iTween.Hash ("from", Mask_LF.GetComponent<RectTransform> ().sizeDelta.y,
		                                        "to", 400,
		                                        "time", 0.75f,
		                                        "delay", 0.5,
		                                        "easetype", iTween.EaseType.easeOutElastic,
		                                        "onupdate", "RectValueLF",
		                                        "oncomplete", "OnTextFadeComplete",
		                                        "oncompletetarget", gameObject));
	}
	
	void RectValueLF (float Value)
	{
		// Only the height changes, and the width is copied from the current sizeDelta.
		Mask_LF.GetComponent < RectTransform > ().sizeDelta =new Vector2( Mask_LF.GetComponent < RectTransform > ().sizeDelta.x,Value);
	}

	#endregion
}
