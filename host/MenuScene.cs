using UnityEngine;

namespace GameHost
{
    public static partial class Scenes
    {
        static void Menu() { B.Obj("Menu"); }
        static void Loading() { B.Obj("Loading"); }
        static void Level() { B.Obj("Level"); }
    }
}
