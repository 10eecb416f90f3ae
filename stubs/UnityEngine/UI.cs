// A plain stand-in for the Unity engine's UI, not the engine: only the members that the scripts in src/
// and the example call.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();

        public void AddListener(Action call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (Action call in listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Dropdown : Behaviour
    {
        public int value;
    }

    public class Text : Behaviour
    {
    }
}
