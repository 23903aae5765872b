// Stand-in for the minimap package's MapMarker: the icon of its object on the minimap. No map is
// drawn; isActive says whether the icon would show.
using UnityEngine;

public class MapMarker : MonoBehaviour
{
	public bool isActive = true;
}
