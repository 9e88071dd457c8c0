// Stand-in for the Unity engine: the UI and TextMesh Pro components the scripts use. A click whose
// world point falls in the Collider2D of a Button's object calls its listeners (Engine.Frame).
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
    public class Image : Behaviour {
        public float fillAmount = 1f;
    }

    public class Button : Behaviour {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent {
            private readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) => listeners.Add(call);

            internal void Invoke() {
                foreach(Action call in listeners) {
                    try {
                        call();
                    } catch(Exception e) {
                        Engine.Report(e);
                    }
                }
            }
        }
    }
}

namespace TMPro {
    public class TMP_Text : UnityEngine.Behaviour {
        public string text = "";
    }
}
