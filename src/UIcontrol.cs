using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the AI bots in play and shows the player team's bots on the HUD. Bots add themselves to
/// AllAIagents in their Start and remove themselves in Disablemapicon.
/// </summary>
public class UIcontrol : MonoBehaviour {

	public static UIcontrol Obj;

	public List<AIproperties> AllAIagents = new List<AIproperties>();

	/// <summary>
	/// One picture and one name per HUD slot.
	/// </summary>
	public Image[] PlayerTeamImages;
	public Text[] PlayerTeamNames;

	void Awake()
	{
		Obj = this;
	}

	public void SetPlayerTeamDetails(int _slot, Sprite _image, string _name, AIproperties _bot)
	{
		PlayerTeamImages[_slot].sprite = _image;
		PlayerTeamNames[_slot].text = _name;
	}
}
