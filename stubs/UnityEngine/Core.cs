// Stand-in for the Unity engine: time, random numbers, logging, input, the application, the
// orthographic camera, animator states and sprites. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public static class Time {
        /// <summary>
        /// This stub uses a fixed step of 0.02 s, and time is the frame count times that step; in
        /// Unity, deltaTime varies from frame to frame.
        /// </summary>
        public const float deltaTime = 0.02f;
        public static float time => Engine.frame * deltaTime;
    }

    public static class Random {
        private static readonly System.Random rng = new System.Random();

        public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;

        public static Vector3 insideUnitSphere {
            get {
                while(true) {
                    Vector3 v = new Vector3(Next(), Next(), Next());
                    if(Vector3.Distance(v, new Vector3(0, 0, 0)) <= 1) return v;
                }
            }
        }

        private static float Next() => (float) (rng.NextDouble() * 2 - 1);
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    /// <summary>The keyboard and mouse as the host sets them.</summary>
    public static class Input {
        public static Vector3 mousePosition;
        public static bool mouseDown;
        private static readonly HashSet<string> held = new HashSet<string>();

        public static void SetKey(string name, bool down) {
            if(down) held.Add(name); else held.Remove(name);
        }

        public static bool GetKey(string name) => held.Contains(name);

        /// <summary>
        /// Only button 0 can read as down here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        /// <summary>
        /// Keys give -1, 0 or 1 at once, without the smoothing Unity applies to keyboard axes. Any
        /// axis other than Horizontal reads w, s, up and down.
        /// </summary>
        public static float GetAxis(string axis) {
            (string plus, string plusKey, string minus, string minusKey) = axis == "Horizontal" ? ("d", "right", "a", "left") : ("w", "up", "s", "down");
            return (GetKey(plus) || GetKey(plusKey) ? 1 : 0) - (GetKey(minus) || GetKey(minusKey) ? 1 : 0);
        }

        internal static void Reset() {
            held.Clear();
            mouseDown = false;
        }
    }

    public static class Application {
        public static bool hasQuit { get; internal set; }
        public static void Quit() => hasQuit = true;
    }

    /// <summary>An orthographic camera on a 1280 x 720 screen.</summary>
    public class Camera : Behaviour {
        private const float Width = 1280, Height = 720;
        public float orthographicSize = 5f;

        public static Camera main {
            get {
                foreach(GameObject o in Engine.objects) {
                    Camera c = o.GetComponent<Camera>();
                    if(c != null && c.enabled && o.tag == "MainCamera" && o.activeInHierarchy) return c;
                }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p) {
            float unit = 2 * orthographicSize / Height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Width / 2) * unit, c.y + (p.y - Height / 2) * unit, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w) {
            float unit = 2 * orthographicSize / Height;
            Vector3 c = transform.position;
            return new Vector3(Width / 2 + (w.x - c.x) / unit, Height / 2 + (w.y - c.y) / unit, w.z - c.z);
        }
    }

    /// <summary>Plays named states; every clip lasts clipLength seconds, which the host sets.</summary>
    public class Animator : Behaviour {
        public float clipLength = 1f;
        internal string state;
        internal float time;

        public void Play(string stateName) {
            if(state == stateName) return;
            state = stateName;
            time = 0;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo(state, time / clipLength);
    }

    public struct AnimatorStateInfo {
        private readonly string state;
        public readonly float normalizedTime;

        public AnimatorStateInfo(string state, float normalizedTime) {
            this.state = state;
            this.normalizedTime = normalizedTime;
        }

        public bool IsName(string name) => state == name;
    }

    public class SpriteRenderer : Behaviour {
        public Sprite sprite;
    }

    /// <summary>A blank placeholder: there is no art.</summary>
    public class Sprite { }
}
