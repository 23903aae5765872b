/*
 * Animates one UI element into and out of view with iTween. Each time the object is enabled,
 * OnEnable caches its RectTransform and Set_InitialPos puts it in a hidden start state that
 * depends on m_EffectType and the flags. That state can be off-screen, zero scale, transparent or
 * empty fill. Call_Anim tweens from that state to the shown one, and Reverse_Anim tweens back out.
 * Both branch on the same effect types, so all three methods must be changed together when an
 * effect is added. ValueTo tweens return their values through onupdate and oncomplete callbacks
 * looked up by method name, so renaming those methods breaks the animation.
 */
using UnityEngine;

public class TweenHandler : MonoBehaviour
{
	[Header("EffectType :")]
	public e_EffectType m_EffectType;
	/// <summary>
	/// When set, an Image alpha fade is added on top of the chosen effect, so the object needs an
	/// Image component.
	/// </summary>
	public bool mb_WithAlphaFade;
	
	/// <summary>
	/// When set, the Image stays disabled while the element is hidden and is enabled by Call_Anim.
	/// </summary>
	public bool mb_isBG;
	public bool mb_NeedRotation;
	
	[Header("Slide From :")]
	public e_SlideFrom m_SlideFrom;
	
	[Header("Effect Details :")]
	public iTween.EaseType effectType;
	public iTween.LoopType loopType;
	
	/// <summary>
	/// This is the extra margin past the screen edge for the Up and Down start positions.
	/// WidthAdjValue does the same for Left and Right.
	/// </summary>
	public float HeightAdjValue = 200.0f;
	public float WidthAdjValue = 200.0f;
	
	/// <summary>
	/// This is the alpha the fade-ins reach, on Color's 0 to 1 scale. The fade-outs always go to 0
	/// instead.
	/// </summary>
	public float mf_AlphaVal;
	/// <summary>
	/// This is the tween duration. Fade-ins run 0.1 s shorter than this value, so a value of 0.5
	/// gives a 0.4 s fade.
	/// </summary>
	public float mf_Time;
	public float mf_Delay;
	/// <summary>
	/// This delay is used only by the reverse AlphaFade. The other exits use mf_Delay or no delay.
	/// </summary>
	public float mf_RevDelay;
	
	public float mf_XVal;
	public float mf_YVal;
	
	/// <summary>
	/// This is the target Image.fillAmount for ImageFill, on the 0 to 1 scale.
	/// </summary>
	public float mf_FillVal;
	
	/// <summary>
	/// It selects whether AlphaFade drives a Text component or an Image component.
	/// </summary>
	public bool mb_IsText;
	
	public RectTransform m_rect;
	
	/// <summary>
	/// This is the on-screen anchored position that Call_Anim slides back to. It is recorded once,
	/// from the layout position.
	/// </summary>
	public Vector2 mv_PosVec;
	/// <summary>
	/// It holds the colour read in Set_InitialPos before its alpha is zeroed.
	/// </summary>
	public Color mc_Originalcolor = Color.white;		
	
	public enum e_EffectType
	{
		Slide,
		Scale,
		AlphaFade,
		ImageFill,
		Scale_X,
		Scale_Y
	};
	
	public enum e_SlideFrom
	{
		None,
		Left,
		Right,
		Up,
		Down
	};
	
	/// <summary>
	/// This latch records mv_PosVec only the first time. Without it, a later enable after
	/// Reverse_Anim would save the off-screen spot as the home position.
	/// </summary>
	private bool IsValueAssigned;
	
	/// <summary>
	/// Setup runs on every enable, so each reopening of a page resets the element to its hidden
	/// start state before Call_Anim.
	/// </summary>
	void OnEnable()
	{
		if(m_EffectType == e_EffectType.Slide)
		{
		}

		// m_rect must be fetched before Set_InitialPos, because the Slide branch reads and writes
		// it.
		m_rect = GetComponent<RectTransform>();
		Set_InitialPos();
	}
	
	
	
	// Use this for initialization
	void Start () {
	}
	
	private void Set_InitialPos()
	{		
		if(m_EffectType == e_EffectType.Slide)
		{
			// Leftover tweens are stopped first, so an unfinished slide cannot keep moving the
			// element after it has been placed.
			iTween.Stop(this.gameObject);
			
			if(IsValueAssigned == false)
			{
				mv_PosVec = m_rect.anchoredPosition;
				IsValueAssigned = true;
			}
			
			// Each offset is measured from the anchor plus a margin. For example, Left with
			// anchorMax.x 0.5, Screen.width 1080 and WidthAdjValue 200 gives x = -(540 + 200) =
			// -740, and Right with the same values gives (1 - 0.5) * 1080 + 200 = 740.
			if(m_SlideFrom == e_SlideFrom.Left)
				m_rect.anchoredPosition = new Vector2((m_rect.anchorMax.x * Screen.width + WidthAdjValue) * -1, m_rect.anchoredPosition.y);
			else if(m_SlideFrom == e_SlideFrom.Right)
				m_rect.anchoredPosition = new Vector2((1.0f - m_rect.anchorMax.x) * Screen.width + WidthAdjValue, m_rect.anchoredPosition.y);
			else if(m_SlideFrom == e_SlideFrom.Up)
				m_rect.anchoredPosition = new Vector2(m_rect.anchoredPosition.x, (1.0f - m_rect.anchorMax.y) * Screen.height + HeightAdjValue);
			else if(m_SlideFrom == e_SlideFrom.Down)
				m_rect.anchoredPosition = new Vector2(m_rect.anchoredPosition.x, (m_rect.anchorMax.y * Screen.height + HeightAdjValue) * -1);
		}
		else if(m_EffectType == e_EffectType.Scale)
		{
			// Starting from zero scale lets Call_Anim grow the element to 1.
			transform.localScale = Vector3.zero;
		}
		else if(m_EffectType == e_EffectType.AlphaFade)
		{
			// Only alpha is zeroed, so the fade-in keeps the component's own RGB.
			if (mb_IsText == true)
			{
				mc_Originalcolor = gameObject.GetComponent< UnityEngine.UI.Text > ().color;
				GetComponent<UnityEngine.UI.Text>().color = new Color(mc_Originalcolor.r,mc_Originalcolor.g,mc_Originalcolor.b, 0);
			}
			else
			{
				mc_Originalcolor = gameObject.GetComponent< UnityEngine.UI.Image > ().color;
				GetComponent<UnityEngine.UI.Image>().color = new Color(mc_Originalcolor.r,mc_Originalcolor.g,mc_Originalcolor.b, 0);
			}
		}
		else if(m_EffectType == e_EffectType.ImageFill)
		{
			// An empty fill is the start point that Call_Anim's ImageFill tween counts up from.
			gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
		}
		else if(m_EffectType == e_EffectType.Scale_X)
		{
			// Only one axis collapses, so the element appears to unroll horizontally. Scale_Y does
			// the same vertically.
			transform.localScale = new Vector3(0,1,1);
		}
		else if(m_EffectType == e_EffectType.Scale_Y)
		{
			transform.localScale = new Vector3(1,0,1);
		}
		
		if(mb_WithAlphaFade == true)
		{
			mc_Originalcolor = gameObject.GetComponent< UnityEngine.UI.Image > ().color;
			GetComponent<UnityEngine.UI.Image>().color = new Color(mc_Originalcolor.r,mc_Originalcolor.g,mc_Originalcolor.b, 0);
		}
		
		// A background Image is hidden until Call_Anim enables it.
		if(mb_isBG == true)
		{
			GetComponent< UnityEngine.UI.Image > ().enabled = false;
		}
	}
	
	/// <summary>
	/// Starts the entrance animation from whatever state Set_InitialPos left. The optional Image
	/// fade and the background enable are applied after the main effect, whatever it is.
	/// </summary>
	public void Call_Anim()
	{
		if(m_EffectType == e_EffectType.Slide)
		{
			// SlideFrom.None has no case here, so a Slide element set to None never moves.
			switch(m_SlideFrom)
			{
			case e_SlideFrom.Left :
			case e_SlideFrom.Right :
			case e_SlideFrom.Up :
			case e_SlideFrom.Down :
				// A Vector2 is tweened instead of using MoveTo, so MoveToObj can write
				// anchoredPosition each frame.
				iTween.ValueTo(gameObject,iTween.Hash(	"from",m_rect.anchoredPosition,
				                                      	"to",mv_PosVec,
				                                      	"islocal",true,
				                                      	"looptype",loopType,
				                                      	"onupdate","MoveToObj",
				                                      	"Time",mf_Time,
				                                      	"easeType",effectType,
				                                      	"delay",mf_Delay,
				                                      	"onupdatetarget" , gameObject	) );
				break;
			}
		}
		else if(m_EffectType == e_EffectType.Scale)
		{
			// Only x and y go to 1. The z scale stays wherever Set_InitialPos left it.
			iTween.ScaleTo(gameObject,iTween.Hash("x",1.0f,"y",1.0f,"Time",mf_Time,"delay",mf_Delay,"looptype",loopType,"islocal",true,"easetype",effectType));
		}
		else if(m_EffectType == e_EffectType.Scale_X)
		{
			iTween.ScaleTo(gameObject,iTween.Hash("x",1.0f,"Time",mf_Time,"delay",mf_Delay,"looptype",loopType,"islocal",true,"easetype",effectType));
		}
		else if(m_EffectType == e_EffectType.Scale_Y)
		{
			iTween.ScaleTo(gameObject,iTween.Hash("y",1.0f,"Time",mf_Time,"delay",mf_Delay,"looptype",loopType,"islocal",true,"easetype",effectType));
		}
		else if(m_EffectType == e_EffectType.AlphaFade)
		{
			if (mb_IsText == true)
			{
				mc_Originalcolor = mc_Originalcolor;

				// The tween runs from the current alpha, so calling it again mid-fade carries on
				// from where the fade is. The oncomplete handler then snaps alpha to exactly
				// mf_AlphaVal.
				iTween.ValueTo(gameObject , iTween.Hash("from" , gameObject.GetComponent< UnityEngine.UI.Text > ().color.a ,
				                                        "to" , mf_AlphaVal ,
				                                        "Time" , mf_Time - 0.1f, 
				                                        "delay" ,mf_Delay ,
				                                        "easetype", effectType,
				                                        "onupdate" ,"TextFade", 
				                                        "oncomplete","OnTextFadeComplete" ,
				                                        "oncompletetarget" , gameObject	) );
			}
			else
			{
				iTween.ValueTo(gameObject , iTween.Hash("from" , gameObject.GetComponent< UnityEngine.UI.Image > ().color.a ,
				                                        "to" , mf_AlphaVal ,
				                                        "Time" , mf_Time - 0.1f, 
				                                        "delay" ,mf_Delay ,
				                                        "easetype", effectType,
				                                        "onupdate" ,"SpriteFade", 
				                                        "oncomplete","OnSpriteFadeComplete" ,
				                                        "oncompletetarget" , gameObject	) );

			}
		}
		else if(m_EffectType == e_EffectType.ImageFill)
		{
			// The tween always starts from 0, not from the current fill.
			iTween.ValueTo(gameObject,iTween.Hash(	"from",0,
			                                        "to",mf_FillVal,
			                                        "looptype",loopType,
			                                        "Time",mf_Time,
			                                        "easeType",effectType,
			                                        "delay",mf_Delay,
			                                        "onupdate" ,"ChangeVal") );
		}
		
		if(mb_WithAlphaFade == true)
		{
			// This fade is independent of m_EffectType, so it runs alongside a slide or scale.
			iTween.ValueTo(gameObject , iTween.Hash("from" , gameObject.GetComponent< UnityEngine.UI.Image > ().color.a ,
			                                        "to" , mf_AlphaVal ,
			                                        "Time" , mf_Time - 0.1f, 
			                                        "delay" ,mf_Delay ,
			                                        "easetype", effectType,
			                                        "onupdate" ,"SpriteFade", 
			                                        "oncomplete","OnSpriteFadeComplete" ,
			                                        "oncompletetarget" , gameObject	) );
		}
		
		// The background is turned on at once, without waiting for the tweens' delay.
		if(mb_isBG == true)
		{
			GetComponent<UnityEngine.UI.Image>().enabled = true;
		}
		
	}
	
	/// <summary>
	/// This is the onupdate receiver for the slide tweens. iTween passes the interpolated Vector2
	/// each frame.
	/// </summary>
	private void MoveToObj(Vector2 pos)
	{
		m_rect.anchoredPosition = pos;
	}

	/// <summary>
	/// This is the onupdate receiver for ImageFill. It takes the interpolated float, from 0 up to
	/// mf_FillVal or back down.
	/// </summary>
	private void ChangeVal(float newVal)
	{
		gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount = newVal;	
	}
	
	/// <summary>
	/// RGB is rebuilt from the current colour so that only alpha changes. SpriteFade does the same
	/// for an Image.
	/// </summary>
	public void TextFade(float value)
	{
		gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(gameObject.GetComponent<UnityEngine.UI.Text>().color.r,gameObject.GetComponent<UnityEngine.UI.Text>().color.g,gameObject.GetComponent<UnityEngine.UI.Text>().color.b,value);
	}
	
	/// <summary>
	/// Alpha is set exactly to mf_AlphaVal, so the final value does not depend on the last
	/// interpolated frame.
	/// </summary>
	public void OnTextFadeComplete()
	{
		gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(gameObject.GetComponent<UnityEngine.UI.Text>().color.r,gameObject.GetComponent<UnityEngine.UI.Text>().color.g,gameObject.GetComponent<UnityEngine.UI.Text>().color.b,mf_AlphaVal);
	}
	
	public void SpriteFade(float value)
	{
		gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(gameObject.GetComponent<UnityEngine.UI.Image>().color.r,gameObject.GetComponent<UnityEngine.UI.Image>().color.g,gameObject.GetComponent<UnityEngine.UI.Image>().color.b,value);
	}
	
	public void OnSpriteFadeComplete()
	{
		gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(gameObject.GetComponent<UnityEngine.UI.Image>().color.r,gameObject.GetComponent<UnityEngine.UI.Image>().color.g,gameObject.GetComponent<UnityEngine.UI.Image>().color.b,mf_AlphaVal);
	}
	
	/// <summary>
	/// This is the reverse counterpart of the completion handlers, leaving the Image fully
	/// transparent. OnTextFadeReverseComplete does the same for Text.
	/// </summary>
	public void OnSpriteFadeReverseComplete()
	{
		gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(gameObject.GetComponent<UnityEngine.UI.Image>().color.r,gameObject.GetComponent<UnityEngine.UI.Image>().color.g,gameObject.GetComponent<UnityEngine.UI.Image>().color.b,0);
	}

	public void OnTextFadeReverseComplete()
	{
		gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(gameObject.GetComponent<UnityEngine.UI.Text>().color.r,gameObject.GetComponent<UnityEngine.UI.Text>().color.g,gameObject.GetComponent<UnityEngine.UI.Text>().color.b, 0);
	}
	
	/// <summary>
	/// Plays the exit animation. Slides head to a fixed coordinate of plus or minus 1500 on their
	/// axis, not the start position from Set_InitialPos, and most exits start with no delay.
	/// </summary>
	public void Reverse_Anim()
	{
		if(m_EffectType == e_EffectType.Slide)
		{
			switch(m_SlideFrom)
			{
			case e_SlideFrom.Left :
				// Only x changes, so the element leaves sideways at its current height. Up and
				// Down keep x and change y instead.
				iTween.ValueTo(gameObject,iTween.Hash(	"from",m_rect.anchoredPosition,
				                                    "to",new Vector2(-1500.0f,m_rect.anchoredPosition.y),
				                                    "islocal",true,
				                                    "looptype",loopType,
				                                    "onupdate","MoveToObj",
				                                    "Time",mf_Time,
				                                    "easeType",effectType,
				                                     "delay",0,
				                                    "onupdatetarget" , gameObject	) );
				break;
			case e_SlideFrom.Right :
				iTween.ValueTo(gameObject,iTween.Hash(	"from",m_rect.anchoredPosition,
				                                    "to",new Vector2(1500.0f,m_rect.anchoredPosition.y),
				                                    "islocal",true,
				                                    "looptype",loopType,
				                                    "onupdate","MoveToObj",
				                                    "Time",mf_Time,
				                                    "easeType",effectType,
				                                     "delay",0,
				                                    "onupdatetarget" , gameObject	) );
				break;
			case e_SlideFrom.Up :
				iTween.ValueTo(gameObject,iTween.Hash(	"from",m_rect.anchoredPosition,
				                                    "to",new Vector2(m_rect.anchoredPosition.x,1500.0f),
				                                    "islocal",true,
				                                    "looptype",loopType,
				                                    "onupdate","MoveToObj",
				                                    "Time",mf_Time,
				                                    "easeType",effectType,
				                                     "delay",0,
				                                    "onupdatetarget" , gameObject	) );
				break;
			case e_SlideFrom.Down :
				iTween.ValueTo(gameObject,iTween.Hash(	"from",m_rect.anchoredPosition,
				                                    "to",new Vector2(m_rect.anchoredPosition.x,-1500.0f),
				                                    "islocal",true,
				                                    "looptype",loopType,
				                                    "onupdate","MoveToObj",
				                                    "Time",mf_Time,
				                                    "easeType",effectType,
				                                     "delay",0,
				                                    "onupdatetarget" , gameObject	) );
				break;
			}
		}
		else if(m_EffectType == e_EffectType.Scale)
		{
			// The scale-out ignores mf_Time and effectType and always collapses linearly in 0.1 s.
			iTween.ScaleTo(gameObject,iTween.Hash("x",0,"y",0,"Time",0.1f,"delay",0,"looptype",loopType,"islocal",true,"easetype",iTween.EaseType.linear));
		}
		else if(m_EffectType == e_EffectType.Scale_X)
		{
			// Unlike the other exits, the Scale_X and Scale_Y exits keep mf_Delay and effectType.
			iTween.ScaleTo(gameObject,iTween.Hash("x",0.0f,"Time",mf_Time,"delay",mf_Delay,"looptype",loopType,"islocal",true,"easetype",effectType));
		}
		else if(m_EffectType == e_EffectType.Scale_Y)
		{
			iTween.ScaleTo(gameObject,iTween.Hash("y",0.0f,"Time",mf_Time,"delay",mf_Delay,"looptype",loopType,"islocal",true,"easetype",effectType));
		}
		else if(m_EffectType == e_EffectType.AlphaFade)
		{
			if (mb_IsText == true)
			{
				// The exit fade uses the full mf_Time, not mf_Time - 0.1, and starts after
				// mf_RevDelay.
				iTween.ValueTo(gameObject , iTween.Hash("from" , gameObject.GetComponent< UnityEngine.UI.Text > ().color.a ,
				                                        "to" , 0 ,
				                                        "Time" , mf_Time, 
				                                        "delay" ,mf_RevDelay ,
				                                        "easetype", effectType,
				                                        "onupdate" ,"TextFade", 
				                                        "oncomplete","OnTextFadeReverseComplete" ,
				                                        "oncompletetarget" , gameObject	) );
			}
			else
			{
				iTween.ValueTo(gameObject , iTween.Hash("from" , gameObject.GetComponent< UnityEngine.UI.Image > ().color.a,
				                                    "to" , 0 ,
				                                    "Time" , mf_Time, 
				                                    "delay" ,mf_RevDelay ,
				                                    "easetype", effectType,
				                                    "onupdate" ,"SpriteFade", 
				                                    "oncomplete","OnSpriteFadeReverseComplete" ,
				                                    "oncompletetarget" , gameObject	) );

			}
		}
		else if(m_EffectType == e_EffectType.ImageFill)
		{
			// The drain starts from mf_FillVal, not the current fill, so a half-filled image jumps
			// up first.
			iTween.ValueTo(gameObject,iTween.Hash(	"from",mf_FillVal,
			                                    "to",0,
			                                    "looptype",loopType,
			                                    "Time",mf_Time,
			                                    "easeType",effectType,
			                                     "delay",0,
			                                    "onupdate" ,"ChangeVal") );
		}
		
		if(mb_WithAlphaFade == true)
		{
			// This extra fade-out starts at once and uses the same reverse-complete handler to
			// finish at alpha 0.
			iTween.ValueTo(gameObject , iTween.Hash("from" , gameObject.GetComponent< UnityEngine.UI.Image > ().color.a ,
			                                        "to" , 0 ,
			                                        "Time" , mf_Time, 
			                                         "delay" ,0 ,
			                                        "easetype", effectType,
			                                        "onupdate" ,"SpriteFade", 
			                                        "oncomplete","OnSpriteFadeReverseComplete" ,
			                                        "oncompletetarget" , gameObject	) );
		}
		
		if(mb_isBG == true)
		{
			// The background disappears at once, while the other exit tweens are still running.
			GetComponent<UnityEngine.UI.Image>().enabled = false;
		}
		
	}
}
