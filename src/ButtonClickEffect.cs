/*
 * Gives a pressed button a quick squash-and-recover effect on its parent object: the parent
 * shrinks to 90% and then springs back to full size.
 */
using UnityEngine;
using UnityEngine.EventSystems;   
using UnityEngine.UI;


public class ButtonClickEffect : MonoBehaviour , IPointerUpHandler,IPointerDownHandler 
{
	private Image _img;
	private GameObject _obj;

	void Start ()
	{
		_obj = this.transform.parent.gameObject;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		iTween.ScaleTo(_obj.gameObject,iTween.Hash("scale", new Vector3(.9f,.9f,.9f),"time",0.1f,"delay",0f,"easetype",iTween.EaseType.linear));
		// This tween has a 0.1 s delay, so it starts as the 0.1 s shrink ends and the two run back
		// to back.
		iTween.ScaleTo(_obj.gameObject,iTween.Hash("scale", Vector3.one,"time",0.1f,"delay",0.1f,"easetype",iTween.EaseType.easeOutBounce));
	}

	public void OnPointerUp(PointerEventData eventData)
	{

	}
}
