// The scenes the host builds, by the names the game loads them.
using UnityEngine;

namespace GameHost
{
    public static partial class Scenes
    {
        public static void RegisterAll()
        {
            Engine.RegisterScene("0_Menu", Menu);
            Engine.RegisterScene("LoadingScene", Loading);
            Engine.RegisterScene("1_Mud_Envi", Level);
            Engine.RegisterScene("2_Military_Envi", Level);
            Engine.RegisterScene("3_City_Envi", Level);
            Engine.RegisterScene("Pieces", Pieces);
        }
    }
}
