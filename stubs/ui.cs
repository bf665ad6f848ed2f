// Stand-in for Unity's UI package (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems):
// plain holders of what the scripts set; nothing is drawn. A host holds a Button down with
// Engine.hold and moves a Slider by setting its value.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
        public Sprite sprite;
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Slider : Behaviour
    {
        float value_;
        public Events.UnityEvent<float> onValueChanged = new Events.UnityEvent<float>();

        public float value
        {
            get { return value_; }
            set
            {
                float v = Mathf.Clamp01(value);
                if (v == value_) return;
                value_ = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Button : MonoBehaviour
    {
        internal bool held;
        public Events.UnityEvent onClick = new Events.UnityEvent();
        protected bool IsPressed() { return held; }
    }
}

namespace UnityEngine.Events
{
    // Holds the calls that a scene file sets on the event, by method name; a host sets them with
    // add_persistent, as the scene would.
    public class UnityEvent
    {
        List<string> persistent = new List<string>();
        public void add_persistent(string method) { persistent.Add(method); }
        public int GetPersistentEventCount() { return persistent.Count; }
        public string GetPersistentMethodName(int index) { return persistent[index]; }
    }

    public class UnityEvent<T0>
    {
        List<Action<T0>> listeners = new List<Action<T0>>();
        public void AddListener(Action<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg) { listeners.ForEach(call => call(arg)); }
    }
}

namespace UnityEngine.EventSystems
{
    class placeholder { }
}
