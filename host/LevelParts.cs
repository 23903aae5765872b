// What the level builder hands to the parts of the level scene built apart (LevelUnits.cs).
using UnityEngine;

namespace GameHost
{
    public class LevelParts
    {
        public GameObject[] Levels;   // the 15 level objects, index 0 = level 1, each with its LevelInfo
        public GameObject Player;     // the player root (PlayerManager, TPS_Controls)
        public Transform Hud;         // the HUD canvas
        public Camera Camera;         // the main camera
        public Transform World;       // the root of world objects
    }
}
