/*
 * In Awake, a Human type spawns a random prefab from GameManager's mlist_Humans at this transform,
 * as its child. Other types spawn nothing.
 */
using UnityEngine;

public class EnemyCreate : MonoBehaviour {

    public  enum e_AIType
    {
        Human,
        Panzer,
        Aircraft,
        Helicopter
    }

    public e_AIType m_AIType;

	GameObject Obj;

	void Awake()
	{
        if (m_AIType == e_AIType.Human)
        {
            
			// The integer Random.Range excludes its maximum, so any index from 0 to Count−1 can be
			// chosen.
			int HumanIndex	= Random.Range(0,GameManager.myScript.mlist_Humans.Count);
			Obj = Instantiate(GameManager.myScript.mlist_Humans[HumanIndex].gameObject, transform.position, transform.rotation);
            Obj.transform.parent = transform;
        }
	}
	
}
