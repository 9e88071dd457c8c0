// Stand-in for the Unity engine: the player loop that the host drives one frame at a time.
// It runs OnEnable, Start, FixedUpdate, the plain 2D physics step, Update and coroutines, finds the
// message methods by name as Unity does, and writes out an exception from a script as one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine {
    public static class Engine {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frame;
        private static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>A fresh start of the application: no scene, time 0, no input.</summary>
        public static void Reset() {
            Clear();
            frame = 0;
            Input.Reset();
            Application.hasQuit = false;
            SceneManager.pending = null;
        }

        internal static void Clear() {
            objects.Clear();
            components.Clear();
            coroutines.Clear();
            contacts.Clear();
        }

        public static void Frame() {
            SceneManager.LoadPending();
            frame++;
            foreach(MonoBehaviour s in Live<MonoBehaviour>().Where(s => !s.started)) {
                s.started = true;
                if(Call(s, "Start") is IEnumerator routine) s.StartCoroutine(routine);
            }
            foreach(MonoBehaviour s in Live<MonoBehaviour>().Where(s => s.started)) Call(s, "FixedUpdate");
            PhysicsStep();
            if(Input.mouseDown) ClickButtons();
            foreach(MonoBehaviour s in Live<MonoBehaviour>().Where(s => s.started)) Call(s, "Update");
            foreach(Animator a in Live<Animator>()) a.time += Time.deltaTime;
            foreach(Coroutine c in coroutines.ToList()) {
                if(!c.done && c.lastFrame < frame && c.Ready()) c.Step();
            }
            coroutines.RemoveAll(c => c.done);
            Input.mouseDown = false;
        }

        /// <summary>
        /// Enabled components of that type on objects active in the hierarchy, in the order they were
        /// added. Each is checked as it comes, so one deactivated earlier in the same pass is left out.
        /// </summary>
        private static IEnumerable<T> Live<T>() where T : Component =>
            components.OfType<T>().ToList().Where(c => c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled));

        internal static void StopInactiveCoroutines() {
            foreach(Coroutine c in coroutines.Where(c => !c.owner.gameObject.activeInHierarchy)) c.done = true;
        }

        /// <summary>OnEnable for each enabled script of the object and its children now active in the hierarchy.</summary>
        internal static void Enable(GameObject o) {
            if(!o.activeInHierarchy) return;
            foreach(MonoBehaviour s in o.components.OfType<MonoBehaviour>().Where(s => s.enabled).ToList()) Call(s, "OnEnable");
            foreach(Transform child in o.transform) Enable(child.gameObject);
        }

        internal static object Call(MonoBehaviour s, string name, params object[] args) {
            MethodInfo m = s.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if(m == null || m.GetParameters().Length != args.Length) return null;
            try {
                return m.Invoke(s, args);
            } catch(TargetInvocationException e) {
                Report(e.InnerException);
                return null;
            }
        }

        internal static void Report(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message);

        private static void ClickButtons() {
            Vector2 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            foreach(Button b in Live<Button>()) {
                Collider2D coll = b.GetComponent<Collider2D>();
                if(coll != null && coll.OverlapPoint(p)) b.onClick.Invoke();
            }
        }

        /// <summary>
        /// Moves every body, finds the contacts after the move, then undoes the vertical part of a
        /// dynamic body's move that put one of its solid colliders into a solid collider of no body.
        /// </summary>
        private static void PhysicsStep() {
            List<Collider2D> colls = Live<Collider2D>().ToList();
            List<(Rigidbody2D body, float dy)> moves = new List<(Rigidbody2D, float)>();
            foreach(Rigidbody2D b in Live<Rigidbody2D>()) {
                if(!b.isKinematic) b.velocity.y -= 9.81f * b.gravityScale * Time.deltaTime;
                Vector3 d = b.velocity * Time.deltaTime;
                b.transform.position += d;
                moves.Add((b, d.y));
            }
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for(int i = 0; i < colls.Count; i++) {
                for(int j = i + 1; j < colls.Count; j++) {
                    if(colls[i].body != colls[j].body && colls[i].Meets(colls[j], true)) now.Add((colls[i], colls[j]));
                }
            }
            foreach((Rigidbody2D b, float dy) in moves) {
                bool into = !b.isKinematic && colls.Any(c => c.body == b && !c.isTrigger
                    && colls.Any(s => s.body == null && !s.isTrigger && c.Meets(s, false)));
                if(into) {
                    b.transform.position -= new Vector3(0, dy, 0);
                    b.velocity.y = 0;
                }
            }
            foreach((Collider2D a, Collider2D c) in now.Except(contacts)) Contact(a, c, "Enter");
            foreach((Collider2D a, Collider2D c) in contacts.Except(now)) Contact(a, c, "Exit");
            contacts = now;
        }

        private static void Contact(Collider2D a, Collider2D b, string phase) {
            bool trigger = a.isTrigger || b.isTrigger;
            foreach((Collider2D self, Collider2D other) in new[] {(a, b), (b, a)}) {
                object arg = trigger ? other : new Collision2D { gameObject = other.gameObject };
                foreach(MonoBehaviour s in self.gameObject.components.OfType<MonoBehaviour>().ToList()) {
                    Call(s, (trigger ? "OnTrigger" : "OnCollision") + phase + "2D", arg);
                }
            }
        }
    }

    public sealed class Coroutine {
        internal readonly MonoBehaviour owner;
        private readonly IEnumerator routine;
        private object waitFor;
        private float until;
        internal bool done;
        internal int lastFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Ready() {
            if(!owner.gameObject.activeInHierarchy) {
                done = true;
                return false;
            }
            if(waitFor is WaitForSeconds) return Time.time + 0.0001f >= until;
            return !(waitFor is Coroutine inner) || inner.done;
        }

        /// <summary>Runs the routine up to its next yield.</summary>
        internal void Step() {
            lastFrame = Engine.frame;
            try {
                done = !routine.MoveNext();
            } catch(Exception e) {
                Engine.Report(e);
                done = true;
            }
            waitFor = done ? null : routine.Current;
            if(waitFor is WaitForSeconds w) until = Time.time + w.seconds;
        }
    }

    public class WaitForSeconds {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
