/*
 * Each time the object is enabled, picks one random active store button and loops a springy scale
 * pulse to 1.1 on it; disabling stops the pulse and restores normal scale.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoreBtnHighlight : MonoBehaviour {

    public List<GameObject> mlist_Btns;
    int _rnd;

	void OnEnable() {
        // Walks backward so removals don't skip items. Inactive buttons are removed from the list
        // for good, not just passed over.
        for (int a = mlist_Btns.Count - 1; a >= 0; a--)
        {
            if(!mlist_Btns[a].activeInHierarchy)
            {
                mlist_Btns.Remove(mlist_Btns[a]);
            }
        }
        // The integer upper bound is exclusive, so _rnd is always a valid index; at least one
        // active button is required.
        _rnd = Random.Range(0, mlist_Btns.Count);
        Debug.Log(" Rand Btn :::: " + _rnd);
        iTween.ScaleTo(mlist_Btns[_rnd].gameObject, iTween.Hash(
                                                 "x", 1.1, "y", 1.1, "time", 0.25,
                                                 "easetype", iTween.EaseType.spring,
                                                 "looptype", iTween.LoopType.pingPong));
    }

    void OnDisable()
    {
        iTween.Stop(mlist_Btns[_rnd].gameObject);
        mlist_Btns[_rnd].gameObject.transform.localScale = Vector3.one;
    }
	
}
