// The host does Unity's part for a player: it loads the scenes it builds, runs frames of 1/30 s and
// turns typed commands into taps, keys, axes, sticks and looks. It holds no game rules.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TouchControlsKit;

namespace GameHost
{
    public class Host
    {
        public const float Frame = 1f / 30f;
        string prefsFile;
        /// <summary>Every line printed, for tests to read.</summary>
        public readonly List<string> Lines = new List<string>();

        public void Start(string scene = "0_Menu", string prefsFile = null, bool keepPrefs = false)
        {
            var kept = keepPrefs ? Engine.Prefs().ToList() : null;
            Engine.Reset();
            if (kept != null) foreach (var kv in kept) Engine.SetPref(kv.Key, kv.Value);
            Engine.Output = Print;
            this.prefsFile = prefsFile;
            if (prefsFile != null) Engine.LoadPrefs(prefsFile);
            Scenes.RegisterAll();
            Engine.LoadScene(scene);
        }

        public void End() { if (prefsFile != null) Engine.SavePrefs(prefsFile); }

        void Print(string line) { Lines.Add(line); Console.WriteLine(line); }

        /// <summary>Runs one command line; returns what it printed.</summary>
        public List<string> Run(string line)
        {
            int from = Lines.Count;
            int hash = line.IndexOf('#');
            if (hash >= 0) line = line.Substring(0, hash);
            var parts = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length > 0) Do(parts[0], parts.Skip(1).ToArray());
            return Lines.Skip(from).ToList();
        }

        void Do(string cmd, string[] a)
        {
            string arg = string.Join(" ", a);
            switch (cmd)
            {
                case "scene": if (Need(a, 1)) Engine.LoadScene(a[0]); break;
                case "tap": if (Need(a, 1)) Press(arg, true, true); break;
                case "down": if (Need(a, 1)) Press(arg, true, false); break;
                case "up": if (Need(a, 1)) Press(arg, false, true); break;
                case "key": Key(a, Engine.PressKey); break;
                case "hold": Key(a, Engine.HoldKey); break;
                case "release": Key(a, Engine.ReleaseKey); break;
                case "axis":
                    float v;
                    if (a.Length == 2 && float.TryParse(a[1], NumberStyles.Float, CultureInfo.InvariantCulture, out v)) Engine.SetAxis(a[0], v);
                    else Print("axis takes a name and a number");
                    break;
                case "stick":
                    float sx, sy; var stick = a.Length == 3 ? ControllerBase.Find(a[0]) as AxesBasedController : null;
                    if (stick != null && float.TryParse(a[1], NumberStyles.Float, CultureInfo.InvariantCulture, out sx) && float.TryParse(a[2], NumberStyles.Float, CultureInfo.InvariantCulture, out sy)) stick.Move(sx, sy);
                    else Print("stick takes an active touch joystick's or touchpad's name and two numbers");
                    break;
                case "aim": if (Need(a, 1)) Aim(arg); break;
                case "slide":
                    float sv; var sl = a.Length == 2 ? Find(a[0]) : null;
                    if (sl != null && sl.GetComponent<Slider>() != null && float.TryParse(a[1], NumberStyles.Float, CultureInfo.InvariantCulture, out sv)) { sl.GetComponent<Slider>().value = sv; Engine.Step(Frame); }
                    else Print("slide takes an active slider's name and a number");
                    break;
                case "wait":
                    float s;
                    if (a.Length == 1 && float.TryParse(a[0], NumberStyles.Float, CultureInfo.InvariantCulture, out s)) Wait(s);
                    else Print("wait takes a number of seconds");
                    break;
                case "show": Show(); break;
                case "where": if (Need(a, 1)) Where(arg); break;
                case "prefs": foreach (var kv in Engine.Prefs()) Print(kv.Key + " = " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)); break;
                case "seed":
                    int n;
                    if (a.Length == 1 && int.TryParse(a[0], out n)) UnityEngine.Random.InitState(n);
                    else Print("seed takes a whole number");
                    break;
                default: Print("unknown command: " + cmd); break;
            }
        }

        bool Need(string[] a, int n) { if (a.Length >= n) return true; Print("that command needs a name"); return false; }

        public void Wait(float seconds)
        {
            int frames = Mathf.Max(1, Mathf.RoundToInt(seconds / Frame));
            for (int i = 0; i < frames; i++) Engine.Step(Frame);
        }

        void Key(string[] a, Action<KeyCode> act)
        {
            KeyCode k;
            if (a.Length == 1 && Enum.TryParse(a[0], true, out k)) { act(k); Engine.Step(Frame); }
            else Print("no such key: " + string.Join(" ", a));
        }

        /// <summary>The active object of that name, first in the hierarchy; null when none.</summary>
        public static GameObject Find(string name)
        {
            return Engine.Hierarchy().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        // A finger on the control: pointer down, a frame, then pointer up and the click, and a frame.
        void Press(string name, bool down, bool up)
        {
            var g = Find(name);
            if (g == null) { Print("nothing active is named " + name); return; }
            var ev = new PointerEventData(EventSystem.current) { position = new Vector2(Screen.width / 2f, Screen.height / 2f), pointerPress = g };
            if (down)
            {
                foreach (var h in g.GetComponents<IPointerDownHandler>()) h.OnPointerDown(ev);
                foreach (var b in g.GetComponents<TCKButton>()) b.Press();
                Engine.Step(Frame);
            }
            if (up)
            {
                if (!g.activeInHierarchy) { Engine.Step(Frame); return; }
                foreach (var h in g.GetComponents<IPointerUpHandler>()) h.OnPointerUp(ev);
                foreach (var b in g.GetComponents<TCKButton>()) b.Release();
                if (down) foreach (var h in g.GetComponents<IPointerClickHandler>()) h.OnPointerClick(ev);
                Engine.Step(Frame);
            }
        }

        // Turns the view to the object, as a swipe would: the camera rig's angles where there is one.
        void Aim(string name)
        {
            var g = Find(name);
            if (g == null) { Print("nothing active is named " + name); return; }
            var col = g.GetComponent<Collider>();
            Vector3 target = col != null ? col.bounds.center : g.transform.position;
            var rig = FreeCameraLook.myScript;
            for (int i = 0; i < 8; i++)
            {
                Camera cam = Camera.main;
                if (cam == null) { Print("no camera to aim"); return; }
                if (rig == null || !rig.isActiveAndEnabled) { cam.transform.LookAt(target); return; }
                Vector3 want = (target - cam.transform.position).normalized, have = cam.transform.forward;
                float dYaw = Mathf.DeltaAngle(Mathf.Atan2(have.x, have.z) * Mathf.Rad2Deg, Mathf.Atan2(want.x, want.z) * Mathf.Rad2Deg);
                float dPitch = (Mathf.Asin(Mathf.Clamp(-want.y, -1, 1)) - Mathf.Asin(Mathf.Clamp(-have.y, -1, 1))) * Mathf.Rad2Deg;
                if (Mathf.Abs(dYaw) < 0.05f && Mathf.Abs(dPitch) < 0.05f) break;
                rig.lookAngle += dYaw;
                rig.tiltAngle += dPitch;
                Engine.Step(0f);
            }
        }

        void Show()
        {
            Print("scene " + Engine.ActiveScene);
            foreach (var g in Engine.Hierarchy())
            {
                if (!g.activeInHierarchy) continue;
                var t = g.GetComponent<Text>();
                if (t != null && t.enabled) Print("  " + g.name + ": \"" + t.text + "\"");
                var im = g.GetComponent<Image>();
                if (im != null && im.enabled && im.fillAmount < 1f) Print("  " + g.name + ": fill " + im.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
                if (g.GetComponent<Button>() != null || g.GetComponent<TCKButton>() != null) Print("  [" + g.name + "]");
            }
        }

        void Where(string name)
        {
            var g = Find(name) ?? Engine.Hierarchy().FirstOrDefault(x => x.name == name);
            if (g == null) { Print("nothing is named " + name); return; }
            var t = g.transform;
            Print(name + " position " + t.position + " rotation " + t.eulerAngles + " scale " + t.lossyScale + (g.activeInHierarchy ? "" : " (inactive)"));
        }
    }
}
