// The engine's part, in the fewest steps: registers the scene builders, loads the first scene,
// runs frames at a fixed step and turns typed commands into what a player's finger would do.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

namespace GameHost
{
    public class Host
    {
        public const string FirstScene = "Title_select";

        /// <summary>Registers the scenes and loads the first one (or the one named), with a frame so Start runs.</summary>
        public void Start(string scene = FirstScene)
        {
            Engine.Reset();
            Scenes.RegisterAll();
            Engine.LoadNow(scene);
            Engine.Step();
        }

        public void Quit() => Engine.Quit();

        /// <summary>Carries out one typed command and answers what it printed, if anything.</summary>
        public string Do(string line)
        {
            string[] w = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            string arg = w.Length > 1 ? w[1].Trim() : "";
            switch (w[0])
            {
                case "tap": return Tap(arg);
                case "left": return Stick("JoyStick_L", arg);
                case "right": return Stick("JoyStick_R", arg);
                case "goto": return Goto(arg);
                case "wait":
                    if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) return "not a number: " + arg;
                    Wait(seconds); return "";
                case "show": return Show();
                case "key":
                    if (!Enum.TryParse(arg, out KeyCode key)) return "no key named " + arg;
                    Input.PressKey(key); Engine.Step(); return "";
                case "gui": GUILayout.Pressed.Add(arg); Engine.Step(); return "";
                case "touch": return Touch(arg);
                case "send": return Send(arg);
                default: return "unknown command: " + line;
            }
        }

        public void Wait(float seconds) => Engine.Run(seconds);

        /// <summary>
        /// NGUI's OnClick on the active object of that name, then a frame. Pooled copies share a
        /// name: NAME#i taps the i-th active one (from 0), in the order they were made.
        /// </summary>
        public string Tap(string name)
        {
            string[] parts = name.Split('#');
            GameObject g = parts.Length == 1 ? GameObject.Find(name)
                : GameObject.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(o => o.name == parts[0]).ElementAtOrDefault(int.TryParse(parts[1], out int i) ? i : -1);
            if (g == null) return "no active object named " + name;
            g.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            Engine.Step();
            return "";
        }

        /// <summary>
        /// A finger on a joystick: an angle in degrees (clockwise from up) holds it there, "off" lifts it.
        /// The sticks sit under the hero; they are reached while hidden too (a loading page hides them).
        /// </summary>
        public string Stick(string tag, string arg)
        {
            GameObject hero = GameObject.FindWithTag("Player_");
            EasyJoystick stick = hero == null ? null : hero.GetComponentsInChildren<EasyJoystick>(true).FirstOrDefault(j => j.CompareTag(tag));
            if (stick == null) return "no joystick " + tag;
            if (arg == "off") stick.Release();
            else if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float angle)) stick.Hold(angle);
            else return "not an angle: " + arg;
            Engine.Step();
            return "";
        }

        /// <summary>The hero walks onto that object, so its triggers fire in the next frames.</summary>
        public string Goto(string name)
        {
            GameObject target = GameObject.Find(name);
            GameObject hero = GameObject.FindWithTag("Player_");
            if (target == null) return "no active object named " + name;
            if (hero == null) return "no hero";
            hero.transform.position = target.transform.position;
            Engine.Step();
            Engine.Step();
            return "";
        }

        /// <summary>A finger on the screen at that object's point (through Camera.main): Input.touches has it, phase Began, for a frame.</summary>
        public string Touch(string name)
        {
            GameObject g = GameObject.Find(name);
            if (g == null) return "no active object named " + name;
            if (Camera.main == null) return "no main camera";
            Input.Tap(Camera.main.WorldToScreenPoint(g.transform.position));
            Engine.Step();
            return "";
        }

        /// <summary>"NAME METHOD": what a button wired in the editor to that object's method does, then a frame.</summary>
        public string Send(string arg)
        {
            int cut = arg.LastIndexOf(' ');
            GameObject g = cut < 0 ? null : GameObject.Find(arg.Substring(0, cut));
            if (g == null) return "no active object named " + (cut < 0 ? arg : arg.Substring(0, cut));
            g.SendMessage(arg.Substring(cut + 1));
            Engine.Step();
            return "";
        }

        /// <summary>What the screen shows: the scene, the active labels and sprites, the hero's state, the log since the last show.</summary>
        public string Show()
        {
            var sb = new StringBuilder();
            sb.Append("scene: ").AppendLine(Application.loadedLevelName);
            foreach (UILabel l in UnityEngine.Object.FindObjectsOfType<UILabel>().Where(l => l.enabled && l.text.Length > 0))
                sb.Append("label ").Append(l.name).Append(": ").AppendLine(l.text);
            foreach (UISprite s in UnityEngine.Object.FindObjectsOfType<UISprite>().Where(s => s.enabled && s.spriteName.Length > 0))
                sb.Append("sprite ").Append(s.name).Append(": ").AppendLine(s.spriteName);
            foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name.EndsWith(" Fragments")))
                sb.Append("exploding: ").AppendLine(t.name.Substring(0, t.name.Length - " Fragments".Length));
            foreach (var bolts in UnityEngine.Object.FindObjectsOfType<DigitalRuby.ThunderAndLightning.LightningBoltScript>().Where(b => b.ActiveBolts.Any()))
                sb.Append("lightning bolts: ").AppendLine(bolts.ActiveBolts.Count().ToString());
            foreach (string banner in new[] { "EventDungeon_Success", "EventDungeon_Fail" }.Where(n => GameObject.Find(n) != null))
                sb.Append("banner: ").AppendLine(banner);
            foreach (Renderer r in UnityEngine.Object.FindObjectsOfType<Renderer>().Where(r => r.gameObject.layer == Scenes.WallLayer && r.sharedMaterial != null && r.sharedMaterial.color.a < 0.99f))
                sb.Append("see-through: ").AppendLine(r.name);
            sb.Append(Scenes.HeroState());
            foreach (string l in Debug.Lines)
                sb.Append("log: ").AppendLine(l?.Split('\n')[0].TrimEnd());
            Debug.Lines.Clear();
            foreach (Exception e in Engine.Errors)
                sb.Append("error: ").Append(e.Message).Append(" at ").AppendLine(e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
            Engine.Errors.Clear();
            return sb.ToString().TrimEnd();
        }
    }
}
