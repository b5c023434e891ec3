// Stand-in for the Unity engine: the UI Text and Button that the game's scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) => listeners.Add(call);

            /// <summary>Each listener runs; an exception is logged and the rest still run.</summary>
            public void Invoke()
            {
                foreach (Action call in listeners.ToArray()) Engine.Guard(call);
            }
        }
    }
}
