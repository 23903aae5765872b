/*
 * Squashes this object to 90% on pointer down and bounces it back over 0.25 s.
 */
using UnityEngine;
using UnityEngine.EventSystems;   

public class UIButtonClickAnimation : MonoBehaviour , IPointerUpHandler,IPointerDownHandler
{


	// Use this for initialization
	void Start () {
	
	}

	public void OnPointerUp(PointerEventData eventData)
	{

	}

	public void OnPointerDown(PointerEventData eventData)
	{
		iTween.ScaleTo(gameObject,iTween.Hash("scale", new Vector3(.9f,.9f,.9f),"time",0.1f,"delay",0f,"easetype",iTween.EaseType.linear));
		// The 0.1 s delay lines this tween up with the end of the shrink.
		iTween.ScaleTo(gameObject,iTween.Hash("scale", Vector3.one,"time",0.25f,"delay",0.1f,"easetype",iTween.EaseType.easeOutBounce));
	}
}
