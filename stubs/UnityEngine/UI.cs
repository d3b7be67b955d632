// Stand-in for Unity's UI (UnityEngine.UI) and events (UnityEngine.Events), state only: Text, Image,
// Button, ScrollRect, UnityEvent.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Material material;
        float fill = 1;

        /// <summary>Kept within 0..1.</summary>
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
        /// <summary>
        /// This does nothing here, whereas Unity resizes the image's RectTransform to the sprite's
        /// native pixel size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();

        /// <summary>A click runs onClick only when the button is enabled and its object active.</summary>
        public void Click()
        {
            if (enabled && gameObject.activeInHierarchy) onClick.Invoke();
        }
    }

    public class ScrollRect : Behaviour
    {
        public UnityEvent<Vector2> onValueChanged = new UnityEvent<Vector2>();
        Vector2 position;

        public Vector2 normalizedPosition
        {
            get => position;
            set
            {
                position = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
