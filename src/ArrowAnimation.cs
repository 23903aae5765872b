/*
 * Reveals a row of arrow objects one after another, 0.1 s apart, in a loop. Start picks the
 * five-arrow or three-arrow sequence from the length of Arrows, and each sequence starts itself
 * again by name once its last arrow is on.
 */
using UnityEngine;
using System.Collections;

public class ArrowAnimation : MonoBehaviour 
{
	/// <summary>
	/// Holds whichever instance ran Awake last.
	/// </summary>
	public static ArrowAnimation myScript;
	
	public GameObject[] Arrows;
	
	// Use this for initialization
	void Awake ()
	{
		myScript = this;
	}
	
	void Start () 
	{
		// Any length other than 5 or 3 starts no animation.
		if (Arrows.Length == 5)
		{
			StartCoroutine("Anim");
		}
		
		if (Arrows.Length == 3)
		{
			StartCoroutine("Anim2");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator Anim ()
	{
		yield return new WaitForSeconds(0.1f);
			Arrows[0].gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
			Arrows[1].gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
			Arrows[2].gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
			Arrows[3].gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
			Arrows[4].gameObject.SetActive(true);
		
		// The new run begins with the arrows already on; the sequence only ever turns arrows on.
		StartCoroutine("Anim");
	}
	
	IEnumerator Anim2 ()
	{
		yield return new WaitForSeconds(0.1f);
			Arrows[0].gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
			Arrows[1].gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
			Arrows[2].gameObject.SetActive(true);

		StartCoroutine("Anim2");
	}
}
