// Stand-in for the Tactical Shooter AI package: the squad captain and its formation followers
// (SquadMemberSetter names them without the package's namespace, so they are global here).
using UnityEngine;

public class CaptainScript : MonoBehaviour
{
	public FormationFollower[] squadMembers;
}

public class FormationFollower : MonoBehaviour
{
}
