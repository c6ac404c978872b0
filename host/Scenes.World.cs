// The world's scenes: Town and the floors that PlayerControl.MoveScene loads, as blank
// placeholders with the objects their scripts read.
using UnityEngine;
using static Root_Common;

namespace GameHost
{
    public static partial class Scenes
    {
        static void Town()
        {
            Obj("Ground");
        }
    }
}
