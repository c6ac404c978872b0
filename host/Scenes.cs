// The scenes and prefabs, built in code as blank placeholders: the objects, tags, components and
// inspector fields the scripts read, no art. This file holds the registry and the building helpers;
// the scenes are in the Scenes.*.cs files beside it.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace GameHost
{
    public static partial class Scenes
    {
        public static void RegisterAll()
        {
            Engine.RegisterScene("Title_select", TitleSelect);
            RegisterWorld();
            Engine.RegisterScene(SamplesScene, Samples);
        }

        /// <summary>The hero's HP, MP and gold as the HUD has them, once a hero is in play.</summary>
        public static string HeroState()
        {
            GameObject g = GameObject.FindWithTag("UIManager");
            if (g == null) return "";
            UIManager ui = g.GetComponent<UIManager>();
            return $"hero HP {ui.CharEnergy_HP:F0}/{ui.MaxEnergy(Root_Common.UIUpdateType.HP):F0} MP {ui.CharEnergy_MP:F0}/{ui.MaxEnergy(Root_Common.UIUpdateType.MP):F0}" +
                   $" gold {ui.CharAbility_Gold} LV {ui.CharAbility_LV} exp {ui.CharEnergy_EXP:F0}\n";
        }

        // ---- helpers -------------------------------------------------------------------------------

        /// <summary>A child object; active unless told otherwise.</summary>
        public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
        {
            var g = new GameObject(name);
            if (tag != null) g.tag = tag;
            if (parent != null) g.transform.SetParent(parent.transform, false);
            if (!active) g.SetActive(false);
            return g;
        }

        /// <summary>A child object carrying that component.</summary>
        public static T Make<T>(string name, GameObject parent = null, string tag = null, bool active = true) where T : Component =>
            Obj(name, parent, tag, active).AddComponent<T>();

        /// <summary>A tappable button: a child object with that script and a collider.</summary>
        public static T Button<T>(string name, GameObject parent, Action<T> set = null, bool active = true) where T : Component
        {
            T b = Make<T>(name, parent, null, active);
            b.gameObject.AddComponent<BoxCollider>().isTrigger = true;
            b.gameObject.AddComponent<UISprite>();
            set?.Invoke(b);
            return b;
        }

        /// <summary>
        /// Gives every null single-widget field of the script (UILabel, UISprite, UISlider) a child
        /// widget named after the field, as the inspector would have them wired.
        /// </summary>
        public static void Widgets(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(c) is UnityEngine.Object o && o != null) continue;
                if (f.FieldType == typeof(UILabel) || f.FieldType == typeof(UISprite) || f.FieldType == typeof(UISlider))
                    f.SetValue(c, Obj(f.Name, c.gameObject).AddComponent(f.FieldType));
            }
        }

        /// <summary>Widgets with those names, in that order, under the parent.</summary>
        public static T[] Row<T>(GameObject parent, params string[] names) where T : Component =>
            names.Select(n => Make<T>(n, parent)).ToArray();

        /// <summary>A prefab: built, then kept out of the scene with its scripts asleep.</summary>
        public static GameObject Prefab(GameObject g) => Engine.MakePrefab(g);

        public static AudioClip Clip(string name, float seconds) => AudioClip.Blank(name, seconds);
    }
}
