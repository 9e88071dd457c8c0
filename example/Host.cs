// The start: does the host's part of the engine. It loads Intro, runs frames and reads the player's
// input as the typed commands of ../shared/scenes.md, printing what the screen shows.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example {
    public static class Host {
        public static void Main() {
            Start();
            string line;
            // Reads one command per line until a script calls Application.Quit or standard input
            // ends, when ReadLine gives null.
            while(!Application.hasQuit && (line = Console.ReadLine()) != null) {
                Execute(line);
            }
        }

        /// <summary>A fresh start of the game: every scene registered and Intro loaded.</summary>
        public static void Start() {
            // Engine.Reset also clears the quit flag, input and any pending scene, so Start can
            // begin a fresh game again. LoadScene only marks Intro as pending. The single frame of
            // Run(1) then builds Intro and runs the Start of its scripts.
            Engine.Reset();
            Scenes.RegisterAll();
            SceneManager.LoadScene("Intro");
            Run(1);
        }

        public static void Execute(string line) {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Every word after the command becomes a number, or NaN where it does not parse, so
            // the guards below can reject it: "point 2 x" gives n = [2, NaN] and falls through to
            // "can't read".
            float[] n = w.Skip(1).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
            switch(w.FirstOrDefault()) {
                case "wait" when n.Length == 1 && n[0] >= 0:
                    // A frame is Time.deltaTime, 0.02 s, so each second becomes 50 frames: "wait
                    // 1.5" runs 75 frames, while "wait 0.01" rounds 0.5 to even, that is 0, and
                    // runs none. A NaN argument fails n[0] >= 0.
                    Run((int) Math.Round(n[0] * 50));
                    break;
                case "press" when w.Length == 2:
                case "release" when w.Length == 2:
                    // This only changes the held keys and runs no frame, so scripts first see the
                    // key at the next wait, point or click.
                    Input.SetKey(w[1], w[0] == "press");
                    break;
                case "point" when n.Length == 2 && !n.Any(float.IsNaN):
                case "click" when n.Length == 2 && !n.Any(float.IsNaN):
                    // The arguments are world coordinates, mapped through the main camera as it
                    // stands now. Engine.Frame clears mouseDown at its end, so a click lasts just
                    // the one frame run here.
                    Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(n[0], n[1], 0));
                    Input.mouseDown = w[0] == "click";
                    Run(1);
                    break;
                case "look" when w.Length == 1:
                    Look();
                    break;
                case "inspect" when w.Length > 1:
                    // The name is everything after "inspect ", so names that contain spaces, such
                    // as Main Camera, still work.
                    Inspect(line.Substring(line.IndexOf("inspect") + 8).Trim());
                    break;
                case null:
                    break;
                default:
                    Console.WriteLine("can't read: " + line);
                    break;
            }
        }

        private static void Run(int frames) {
            for(int i = 0; i < frames && !Application.hasQuit; i++) {
                Engine.Frame();
            }
            if(Application.hasQuit) Console.WriteLine("quit");
        }

        /// <summary>
        /// Prints at most two decimals with a dot in any culture: 2 gives "2", and 0.333 gives
        /// "0.33".
        /// </summary>
        private static string F(float v) => v.ToString("0.##", CultureInfo.InvariantCulture);

        private static void Look() {
            Console.WriteLine(SceneManager.GetActiveScene().name + " " + F(Time.time));
            // Active objects come in the order they were created.
            foreach(GameObject o in Engine.objects.Where(o => o.activeInHierarchy)) {
                Vector3 p = o.transform.position;
                string s = o.name + " " + F(p.x) + " " + F(p.y);
                if(o.GetComponent<TMP_Text>() is TMP_Text t) s += " text \"" + t.text + "\"";
                if(o.GetComponent<Image>() is Image i) s += " fill " + F(i.fillAmount);
                if(o.GetComponent<Camera>() is Camera c) s += " size " + F(c.orthographicSize);
                if(o.GetComponent<SpriteRenderer>() is SpriteRenderer r && r.sprite == null) s += " no sprite";
                Console.WriteLine(s);
            }
        }

        /// <summary>Each script's public fields, as Unity's inspector shows them.</summary>
        private static void Inspect(string name) {
            GameObject o = Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
            if(o == null) {
                Console.WriteLine("no active object named " + name);
                return;
            }
            foreach(MonoBehaviour script in o.GetComponents<MonoBehaviour>()) {
                Console.WriteLine(script.GetType().Name);
                foreach(FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
                    // Leaves out fields declared by the engine's own classes, such as
                    // Behaviour.enabled, and fields marked HideInInspector.
                    if(f.DeclaringType.Assembly != typeof(MonoBehaviour).Assembly && f.GetCustomAttribute<HideInInspector>() == null) {
                        Console.WriteLine("  " + f.Name + " = " + Show(f.GetValue(script)));
                    }
                }
            }
        }

        /// <summary>
        /// The string case must stay ahead of IEnumerable, because a string is also an enumerable
        /// of chars. A list shows each element through Show again.
        /// </summary>
        private static string Show(object v) => v switch {
            null => "None",
            GameObject g => g.name,
            Component c => c.gameObject.name + " (" + c.GetType().Name + ")",
            string s => "\"" + s + "\"",
            float f => F(f),
            Item item => item.GetName(),
            IEnumerable list => "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]",
            _ => v.ToString()
        };
    }
}
