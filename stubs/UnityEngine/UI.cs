// Stand-in for Unity's UI and events (not Unity): Text, Image, Button, Toggle, CanvasScaler, UnityEvent.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        /// <summary>
        /// Only AddListener is offered here; Unity's UnityEvent also has RemoveListener and
        /// RemoveAllListeners.
        /// </summary>
        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }

        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    // The UI components' base class.
    public abstract class UIBehaviour : Behaviour
    {
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Text : UIBehaviour
    {
        public string text { get; set; } = "";
        /// <summary>
        /// Color starts as all zeros here, while Unity's Graphic starts white.
        /// </summary>
        public Color color { get; set; }
    }

    public class Image : UIBehaviour
    {
        public float fillAmount { get; set; } = 1;
    }

    public class Button : UIBehaviour
    {
        public UnityEvent onClick { get; private set; } = new UnityEvent();
        public bool interactable { get; set; } = true;

        internal override Component Copy() { return new Button { interactable = interactable }; }
    }

    public class Toggle : UIBehaviour
    {
        bool on = true;

        public UnityEvent<bool> onValueChanged { get; private set; } = new UnityEvent<bool>();
        public bool interactable { get; set; } = true;

        // As in Unity, setting a new value calls onValueChanged.
        public bool isOn
        {
            get { return on; }
            set { if (on != value) { on = value; onValueChanged.Invoke(value); } }
        }

        internal override Component Copy() { return new Toggle { on = on, interactable = interactable }; }
    }

    public class CanvasScaler : UIBehaviour
    {
        public float scaleFactor { get; set; } = 1;
    }
}
