/*
 * Plays the level-complete screen as timed iTween animations. Start runs Lc_In, which fades and
 * scales in the title circle, slides the frames in and drops gold stars. Lc_In schedules Lc_Out
 * four seconds later; Lc_Out clears that intro and calls Reward_IN straight away. Reward_IN slides
 * four stat panels in one after another and counts each number up from 0 with value tweens, whose
 * update callbacks write the Text fields. The reward figures are read from GameManager,
 * LevelManager and LevelDetailsManager at that moment.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tween_LC : MonoBehaviour {

	public static Tween_LC myScript;
	
		public GameObject Bg;

		#region Stars 

		public GameObject Ttl1;
		
		public GameObject CircleObj;
		public GameObject Circle;
		public GameObject UpFrame;
		public GameObject DownFrame;
		/// <summary>
		/// StarsGrey and StarsGold are used in pairs by index, so StarsGold needs at least as many
		/// entries as StarsGrey.
		/// </summary>
		public GameObject [] StarsGrey;
		public GameObject [] StarsGold;

		#endregion

		#region Reward

		public GameObject Panel_HS;
		public Text Text_HS;

		public GameObject Panel_Accu;
		public Text Text_Accu;
		
		public GameObject Panel_TK;
		public Text Text_TK;
		
		public GameObject Panel_TR;
		public Text Text_TR1;
		public Text Text_TR2;
		
		public GameObject DownBar;
		public GameObject Ttl2;

		#endregion

		/// <summary>
		/// Reward_IN turns on Lines[0] and Lines[1], so this needs at least two entries.
		/// </summary>
		public GameObject []Lines;

		/// <summary>
		/// Zeroing the texts in Awake means the counters show 0 before their tweens begin.
		/// </summary>
		void Awake()
		{
			myScript = this;
			Text_HS.text = "0";
			Text_Accu.text = "0%";
			Text_TK.text = "0";
			Text_TR1.text = "0";
			Text_TR2.text = "0";
		}

		// Use this for initialization
		void Start () {
		
			Lc_In();
		}
	
		// Update is called once per frame
		void Update () {
	
		}

		public void Lc_In()
		{
			// Fades the circle to full alpha over half a second.
			Circle.GetComponent<AlphaScript>().AlphaValue = 1;
			Circle.GetComponent<AlphaScript>().TimeInSec = .5f;
			Circle.GetComponent<AlphaScript>()	.AlphFade();
			
			
			// The elastic ease makes the circle overshoot and settle at scale 1.
			iTween.ScaleTo(Circle.gameObject, iTween.Hash("x", 1,"y", 1, 
			                                              "time", 0.5, "islocal", true, "delay", 0,
			                                              "easetype", iTween.EaseType.easeOutElastic));
			
			// Starts 0.25 seconds after the circle and ends at 1.0 seconds, the same moment as the
			// star drops.
			iTween.ScaleTo(Ttl1.gameObject, iTween.Hash("x", 1.75,"y", 1.6, 
			                                            "time", 0.75, "islocal", true, "delay", .25,
			                                            "easetype", iTween.EaseType.easeInOutElastic));
			
			// UpFrame and DownFrame slide to y 163 and -163 together, mirroring each other.
			iTween.MoveTo(UpFrame.gameObject, iTween.Hash("y", 163,
			                                              "time", 0.5, "islocal", true, "delay", 0.01,
			                                              "easetype", iTween.EaseType.linear));
			
			iTween.MoveTo(DownFrame.gameObject, iTween.Hash("y", -163,
			                                                "time", 0.5, "islocal", true, "delay", 0.01,
			                                                "easetype", iTween.EaseType.linear));
			
			for(int i =0; i< StarsGrey.Length; i++)
			{
				StarsGrey[i].gameObject.SetActive(true);
				
				// ScaleFrom starts each gold star at ten times its scale and bounces it down to
				// its set scale over 0.75 seconds.
				iTween.ScaleFrom(StarsGold[i].gameObject, iTween.Hash("x", 10,"y", 10, 
				                                                      "time", 0.75, "islocal", true, "delay", .25,
				                                                      "easetype", iTween.EaseType.easeOutBounce));
				
				
			}
			
			// The intro holds for four seconds before Lc_Out begins, so the reward panels start at
			// 4 seconds.
			Invoke("Lc_Out",4);
		}

		public void Lc_Out()
		{
			// The exit is fast: the circle fades and shrinks in 0.1 seconds, against 0.5 on the
			// way in.
			Circle.GetComponent<AlphaScript>().AlphaValue = 0;
			Circle.GetComponent<AlphaScript>().TimeInSec = .1f;
			Circle.GetComponent<AlphaScript>()	.AlphFade();
			
			
			iTween.ScaleTo(Circle.gameObject, iTween.Hash("x", 0,"y", 0, 
			                                              "time", 0.1, "islocal", true, "delay", 0,
			                                              "easetype", iTween.EaseType.easeOutElastic));
			
			iTween.ScaleTo(Ttl1.gameObject, iTween.Hash("x", 0,"y", 0, 
			                                            "time", 0.1, "islocal", true, "delay", 0,
			                                            "easetype", iTween.EaseType.easeInOutElastic));
			
			// Moving to y 1500 and -1500 takes the frames off screen in opposite directions.
			iTween.MoveTo(UpFrame.gameObject, iTween.Hash("y", 1500,
			                                              "time", 0.5, "islocal", true, "delay", 0,
			                                              "easetype", iTween.EaseType.linear));
			
			iTween.MoveTo(DownFrame.gameObject, iTween.Hash("y", -1500,
			                                                "time", 0.5, "islocal", true, "delay", 0,
			                                                "easetype", iTween.EaseType.linear));
			
			// Both star sets are hidden so the reward panels appear on a clear screen.
			for(int i =0; i< StarsGrey.Length; i++)
			{
				StarsGrey[i].gameObject.SetActive(false);
				StarsGold[i].gameObject.SetActive(false);
			}
			
			// Called straight away, so the panel slides start at the same moment as the exit
			// tweens.
			Reward_IN();
		}

		#region Star Activation

		/// <summary>
		/// Shows one gold star by index; OnStar2 and OnStar3 do the same for indexes 1 and 2.
		/// </summary>
		private void OnStar1()
		{
			StarsGold[0].gameObject.SetActive(true);
		}
		
		private void OnStar2()
		{
			StarsGold[1].gameObject.SetActive(true);
		}
		
		private void OnStar3()
		{
			StarsGold[2].gameObject.SetActive(true);
		}

		#endregion

		#region Reward

		/// <summary>
		/// The four panels are staggered 0.75 seconds apart. Each slides to x 0 over 0.5 seconds,
		/// then 0.75 seconds after its start snaps to its row's y and to scale 1 over 0.1 seconds.
		/// </summary>
		public void Reward_IN()
		{
			iTween.ScaleTo(Ttl2.gameObject, iTween.Hash("x", 1,"y", 1, 
			                                            "time", 0.75, "islocal", true, "delay", 0,
			                                            "easetype", iTween.EaseType.easeInOutElastic));
			
			Lines[0].gameObject.SetActive(true);
			Lines[1].gameObject.SetActive(true);
			iTween.MoveTo(Panel_HS.gameObject, iTween.Hash("x", 0, 
			                                               "time", 0.5, "islocal", true, "delay", 0,
			                                               "easetype", iTween.EaseType.easeInOutElastic));
			// The y move and scale begin when the slide ends, after 0.75 seconds.
			iTween.MoveTo(Panel_HS.gameObject, iTween.Hash("y", 145, 
			                                               "time", 0.1, "islocal", true, "delay", 0.75,
			                                               "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(Panel_HS.gameObject, iTween.Hash("x", 1,"y", 1, 
			                                                "time", 0.1, "islocal", true, "delay", 0.75,
			                                                "easetype", iTween.EaseType.linear));
			
			
			// Row y values step down by 55: 145, 90, 35, -20.
			iTween.MoveTo(Panel_Accu.gameObject, iTween.Hash("x", 0, 
			                                                 "time", 0.5, "islocal", true, "delay", 0.75,
			                                                 "easetype", iTween.EaseType.easeInOutElastic));
			iTween.MoveTo(Panel_Accu.gameObject, iTween.Hash("y", 90, 
			                                                 "time", 0.1, "islocal", true, "delay", 1.5,
			                                                 "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(Panel_Accu.gameObject, iTween.Hash("x", 1,"y", 1, 
			                                                  "time", 0.1, "islocal", true, "delay", 1.5,
			                                                  "easetype", iTween.EaseType.linear));
			
			
			
			iTween.MoveTo(Panel_TK.gameObject, iTween.Hash("x", 0, 
			                                               "time", 0.5, "islocal", true, "delay", 1.5,
			                                               "easetype", iTween.EaseType.easeInOutElastic));
			iTween.MoveTo(Panel_TK.gameObject, iTween.Hash("y", 35, 
			                                               "time", 0.1, "islocal", true, "delay", 2.25,
			                                               "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(Panel_TK.gameObject, iTween.Hash("x", 1,"y", 1, 
			                                                "time", 0.1, "islocal", true, "delay", 2.25,
			                                                "easetype", iTween.EaseType.linear));
			
			
			// The last panel settles at 3.0 seconds and 3.1 seconds after Reward_IN starts.
			iTween.MoveTo(Panel_TR.gameObject, iTween.Hash("x", 0, 
			                                               "time", 0.5, "islocal", true, "delay", 2.25,
			                                               "easetype", iTween.EaseType.easeInOutElastic));
			iTween.MoveTo(Panel_TR.gameObject, iTween.Hash("y", -20, 
			                                               "time", 0.1, "islocal", true, "delay", 3,
			                                               "easetype", iTween.EaseType.linear));
			iTween.ScaleTo(Panel_TR.gameObject, iTween.Hash("x", 1,"y", 1, 
			                                                "time", 0.1, "islocal", true, "delay", 3,
			                                                "easetype", iTween.EaseType.linear));
			
			// The reward row depends on the loaded scene: "1_AbandonedCity" reads LevelReward at
			// SelectedLevel - 1, and any other scene reads 25 entries further on.
			if(Application.loadedLevelName == "1_AbandonedCity")
			{
				SetHS(GameManager.myScript.HeadShotCount);
				SetAccu(GameManager.myScript.Accuracy);
				SetKT(GameManager.myScript.TotalKills);
				SetTR1((int)LevelDetailsManager.myScript.LevelReward[(LevelManager.myScript.SelectedLevel -1)].x);
				// The second reward adds 100 per headshot; with a y of 500 and 3 headshots it
				// shows 800.
				SetTR2((int)(LevelDetailsManager.myScript.LevelReward[(LevelManager.myScript.SelectedLevel -1)].y  + (GameManager.myScript.HeadShotCount * 100)));
			}
			else
			{
				SetHS(GameManager.myScript.HeadShotCount);
				
				SetAccu(GameManager.myScript.Accuracy);
				
				SetKT(GameManager.myScript.TotalKills);
				
				// Example: level 2 outside "1_AbandonedCity" reads LevelReward[26].
				SetTR1((int)LevelDetailsManager.myScript.LevelReward[(LevelManager.myScript.SelectedLevel - 1)+25].x);

				SetTR2((int)(LevelDetailsManager.myScript.LevelReward[(LevelManager.myScript.SelectedLevel - 1)+25].y + (GameManager.myScript.HeadShotCount * 100)));
							
			}

		}
		
		/// <summary>
		/// Each counter starts 0.5 seconds after its panel begins to slide and counts from 0 over
		/// 0.25 seconds: headshots at 0.5, accuracy at 1.25, kills at 2, and both rewards at 2.75.
		/// </summary>
		private void SetHS(int Value)
		{
			// iTween calls TweenHS with each step's value, and that method writes the text.
			iTween.ValueTo(gameObject,iTween.Hash("from",0,
			                                 "to",Value,
			                                 "time", .25f,
			                                 "delay", 0.5,
			                                 "easetype",iTween.EaseType.linear,
			                                 "onupdate","TweenHS",
			                                 "oncomplete","OnTextFadeComplete",
			                                 "oncompletetarget",gameObject));
		}



		private void SetAccu(float Value)
		{
			iTween.ValueTo(gameObject,iTween.Hash("from",0,
			                                 "to",Value,
			                                 "time", .25f,
			                                 "delay", 1.25,
			                                 "easetype",iTween.EaseType.linear,
			                                 "onupdate","TweenAccu",
			                                 "oncomplete","OnTextFadeComplete",
			                                 "oncompletetarget",gameObject));
		}
		
		private void SetKT(int Value)
		{
			iTween.ValueTo(gameObject,iTween.Hash("from",0,
			                                 "to",Value,
			                                 "time", .25f,
			                                 "delay", 2,
			                                 "easetype",iTween.EaseType.linear,
			                                 "onupdate","TweenTK",
			                                 "oncomplete","OnTextFadeComplete",
			                                 "oncompletetarget",gameObject));
		}

		private void SetTR1(int Value)
		{
			iTween.ValueTo(gameObject,iTween.Hash("from",0,
			                                 "to",Value,
			                                 "time", .25f,
			                                 "delay", 2.75,
			                                 "easetype",iTween.EaseType.linear,
			                                 "onupdate","TweenTR1",
			                                 "oncomplete","OnTextFadeComplete",
			                                 "oncompletetarget",gameObject));
		}
		/// <summary>
		/// Starts at the same moment as SetTR1, so both reward counters on the last panel count
		/// together.
		/// </summary>
		private void SetTR2(int Value)
		{
			iTween.ValueTo(gameObject,iTween.Hash("from",0,
			                                 "to",Value,
			                                 "time", .25f,
			                                 "delay", 2.75,
			                                 "easetype",iTween.EaseType.linear,
			                                 "onupdate","TweenTR2",
			                                 "oncomplete","OnTextFadeComplete",
			                                 "oncompletetarget",gameObject));
		}

		
		/// <summary>
		/// Sets the count text.
		/// </summary>
		/// <param name="value">Value.</param>
		/// 
		private void TweenHS(int value)
		{
			Text_HS.text = string.Empty +value;
		}

		/// <summary>
		/// Adds the percent sign on every step, so the count reads 0% up to the final value.
		/// </summary>
		private void TweenAccu(int value)
		{
			Text_Accu.text =string.Empty + value +"%";
		}
		
		private void TweenTK(int value)
		{
			Text_TK.text = string.Empty +value;
		}
		
		private void TweenTR1(int value)
		{
			Text_TR1.text = string.Empty +value;
		}

		/// <summary>
		/// Update callback of the TR2 counter, the last to run, so the DownBar move comes after the
		/// other counters.
		/// </summary>
		private void TweenTR2(int value)
		{
			Text_TR2.text = string.Empty +value;
			
			// This runs on every step of the TR2 tween, so the DownBar slide is issued again on
			// each step until the counter ends.
			iTween.MoveTo(DownBar.gameObject, iTween.Hash("x", 0, 
			                                              "time", 0.5, "islocal", true, "delay", .35,
			                                              "easetype", iTween.EaseType.easeInOutElastic));
		}
		#endregion
		
}
