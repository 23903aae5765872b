// Stand-in for the tank track animation script MoveTrackTest. Tracks are not drawn, so it does
// nothing.
using UnityEngine;

public class MoveTrackTest : MonoBehaviour
{
}
