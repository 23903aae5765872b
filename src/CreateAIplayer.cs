/*
 * Spawns a character prefab from Resources when enabled and gives it a team through its
 * AIproperties. Player-team spawners load Character5, and the others load AIPlayer1 to AIPlayer4
 * at random. StartMe can then make the first patrol node this spawner's node. Gizmos mark player
 * spawners blue and AI spawners red.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreateAIplayer : MonoBehaviour
{

    public GameObject Patrolingnode;

    public enum PlayerTeam
    { PlayerTeam, AIplayerTeam
    }

    public enum AItype
    {
        Followplayer, Tacticalplayer
    }

    public AItype Currentplayertype;
    public PlayerTeam _Currentplayerteamtype;
    public int AIplayerIndexvalue = 1;
    GameObject obj;


    public int Healthvalue = 100;
    

    void OnEnable()
    {
     // Integer range: gives a value from 1 to 5.
     AIplayerIndexvalue = Random.Range(1,6);
        if (_Currentplayerteamtype == PlayerTeam.PlayerTeam)
        {
            string Selectplayerprefabname = string.Empty;
        if (Selectplayerprefabname == string.Empty)
                Selectplayerprefabname = "Character5";
			
			Vector3 Pos=transform.position;
			// Prefab names containing Drone are placed at height 35 instead of the spawner's
			// height.
			if(Selectplayerprefabname.Contains("Drone"))
			{
			Pos.y=35;
			}
			// Shared by all spawners and incremented only for player-team spawns.
			count++;
            obj = (GameObject)Instantiate(Resources.Load(Selectplayerprefabname), Pos,
                                                                     transform.rotation);
        }
        else
        {
            string Selectplayerprefabname = string.Empty;
                int Randomplayers = Random.Range(1, 100);

// Integer Random.Range gives 1 to 4, so AIPlayer5 is never picked.
Selectplayerprefabname = "AIPlayer"+Random.Range(1,5);

			Vector3 Pos=transform.position;
			if(Selectplayerprefabname.Contains("Drone"))
			{
			Pos.y=35;
			}
            obj = (GameObject)Instantiate(Resources.Load(Selectplayerprefabname), Pos,
                                                                     transform.rotation);

        }

        if (obj.GetComponent<AIproperties>())
        {
            AIproperties aiProperties = obj.GetComponent<AIproperties>();
            if (_Currentplayerteamtype == PlayerTeam.PlayerTeam)
            {
				aiProperties.AIteamtype=AIproperties.Teamtype.Playerteam;
            }
            else
            {
                aiProperties.AIteamtype = AIproperties.Teamtype.AIteam;
            }
            // Called after Instantiate, by which point the spawned object's OnEnable has already
            // gathered the component references this method uses.
            aiProperties.SetTeamsNow();
        }
        StartMe();
    }
	
	public static int count=0;

    public void StartMe()
    {
        if (obj.GetComponent<AIproperties>())
        {
            AIproperties _aiProperties = obj.GetComponent<AIproperties>();
			
			Debug.Log("Exists...");
            if (Patrolingnode)
            {
                // Replaces only element 0, the node that AIproperties.Update measures arrival
                // against.
                _aiProperties._Basescriptref.patrolNodes[0] = Patrolingnode.transform;
                // The 3-second Invoke gives the spawned AI time to start up before the patrol
                // behaviour is applied.
                _aiProperties.Invoke("SetPatrolbehaviournow",3);
            }
        }
    }


	
		
	void OnDrawGizmos()
	{
		
		Gizmos.color=Color.blue;
		
		if(_Currentplayerteamtype==PlayerTeam.AIplayerTeam)
		{
			Gizmos.color=Color.red;
		}
		
		Gizmos.DrawSphere(transform.position,1);
		
		
	}
	

}
