// Stand-in for the Unity engine: scene loading by name. The host registers a method that puts each
// scene together, as Unity's build settings list the scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public string name;
    }

    public static class SceneManager {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static Scene active;
        internal static string pending;

        public static void Register(string name, Action build) => builders[name] = build;

        public static Scene GetActiveScene() => active;

        /// <summary>The load is carried out at the start of the next frame.</summary>
        public static void LoadScene(string name) {
            if(builders.ContainsKey(name)) {
                pending = name;
            } else {
                Console.WriteLine($"Scene '{name}' couldn't be loaded because it has not been added to the build settings");
            }
        }

        internal static void LoadPending() {
            if(pending == null) return;
            string name = pending;
            pending = null;
            Engine.Clear();
            active.name = name;
            builders[name]();
        }
    }
}
