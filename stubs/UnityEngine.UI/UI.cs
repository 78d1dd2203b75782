// Stand-in for Unity's UI package (UnityEngine.UI), which can't be had here. Written from the calls in
// src/, not from Unity's code: the widgets keep their values; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    /// <summary>
    /// Keeps its value within [minValue, maxValue].
    /// </summary>
    public class Slider : Behaviour
    {
        private float m_MinValue;
        private float m_MaxValue = 1f;
        private float m_Value;

        public float minValue
        {
            get => m_MinValue;
            set { m_MinValue = value; this.value = m_Value; }
        }

        public float maxValue
        {
            get => m_MaxValue;
            set { m_MaxValue = value; this.value = m_Value; }
        }

        public float value
        {
            get => m_Value;
            set => m_Value = Math.Clamp(value, m_MinValue, Math.Max(m_MinValue, m_MaxValue));
        }
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        /// <summary>
        /// Listeners added at run time belong to this button alone; a copy starts with none.
        /// </summary>
        [NonSerialized] public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) => listeners.Add(call);

            /// <summary>
            /// The host's click.
            /// </summary>
            public void Invoke()
            {
                foreach (Action call in listeners.ToArray()) call();
            }
        }
    }
}
