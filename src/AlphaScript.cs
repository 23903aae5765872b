/*
 * Fades an Image's alpha linearly from its current value to AlphaValue over TimeInSec seconds:
 * AlphFade starts an iTween value tween, and iTween calls SetAlpha with each step's value, which
 * writes it into the Image colour.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades this object's Image alpha to AlphaValue over TimeInSec.
/// </summary>
public class AlphaScript : MonoBehaviour {

	public float AlphaValue;
	public float TimeInSec;

	public void AlphFade()
	{
		iTween.ValueTo(gameObject, iTween.Hash(	"from", GetComponent<Image>().color.a,
												"to", AlphaValue,
												"time", TimeInSec,
												"easetype", iTween.EaseType.linear,
												"onupdate", "SetAlpha",
												"onupdatetarget", gameObject));
	}

	void SetAlpha(float _val)
	{
		Color _color = GetComponent<Image>().color;
		_color.a = _val;
		GetComponent<Image>().color = _color;
	}
}
