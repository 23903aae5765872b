/*
 * In Awake, hands the inspector-assigned squad member list to the captain.
 */
using UnityEngine;

public class SquadMemberSetter : MonoBehaviour {

	public CaptainScript captain;
	public FormationFollower[] squadMembers;



	void Awake () {

		captain.squadMembers = squadMembers;

	}


}
