// The scenes and prefabs, built in code as blank placeholders: the objects, tags, components and
// inspector fields the scripts read, no art. Scenes grow with the jobs that need them.
using UnityEngine;

namespace GameHost
{
    public static partial class Scenes
    {
        public static void RegisterAll()
        {
            Engine.RegisterScene("Title_select", TitleSelect);
        }

        static void TitleSelect()
        {
            var cam = new GameObject("Main Camera") { tag = "MainCamera" };
            cam.AddComponent<Camera>();
        }

        /// <summary>The hero's HP, MP and gold as the HUD has them, once a hero is in play.</summary>
        public static string HeroState() => "";
    }
}
