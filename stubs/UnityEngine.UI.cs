// Stand-in for Unity's UI components (UnityEngine.UI): only the members that the game's scripts and
// its start call.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Slider : Component
    {
        public float maxValue = 1;
        float current;

        /// <summary>Kept between 0, the scenes' lowest value, and maxValue.</summary>
        public float value
        {
            get => current;
            set => current = Math.Clamp(value, 0, maxValue);
        }
    }

    public class Button : Component
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            Action listeners;

            public void AddListener(Action call) => listeners += call;

            public void Invoke() => listeners?.Invoke();
        }
    }
}
