/*
 * Plays the TweenHandler animations under this object as a group: Call_TweenIn runs each entrance,
 * and Call_TweenOut runs each exit, skipping null entries.
 */
using UnityEngine;

public class PageAnimHandler : MonoBehaviour {
	public TweenHandler[] Tween_Objs;
	
	private bool mb_FstTime;
	
	void OnEnable()
	{
		if(mb_FstTime == false)
		{
			mb_FstTime = true;
			return;
		}
	
	}
	
	// Use this for initialization
	void Awake () {
		// This also picks up a TweenHandler on this object itself, but only on active objects.
		Tween_Objs = gameObject.GetComponentsInChildren<TweenHandler>();
	}
	
	public void Call_TweenIn()
	{
		for(int i = 0 ; i < Tween_Objs.Length ; i ++)
		{
			if(Tween_Objs[i] != null)
			{
				Tween_Objs[i].Call_Anim();
			}
		}
	} 
	
	public void Call_TweenOut()
	{
		for(int i = 0 ; i < Tween_Objs.Length ; i ++)
		{
			if(Tween_Objs[i] != null)
			{
				Tween_Objs[i].Reverse_Anim();
			}
		}
	}
	
	
}
