// Stand-in for the Unity engine's UnityEngine.UI controls: only the members the game calls.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// This enum has no members here, while Unity's CanvasUpdate lists the stages of a canvas
    /// rebuild.
    /// </summary>
    public enum CanvasUpdate
    {
    }

    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        internal override string Describe()
        {
            return enabled ? "image " + color : null;
        }
    }

    public class RawImage : Graphic
    {
        internal override string Describe()
        {
            return enabled ? "raw image " + color : null;
        }
    }

    public class Text : Graphic
    {
        public string text = "";

        internal override string Describe()
        {
            return enabled ? "text \"" + text + "\"" : null;
        }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        internal override string Describe()
        {
            return "button";
        }
    }

    /// <summary>
    /// isOn raises onValueChanged only on a change; in a group, turning one on turns the others off
    /// first.
    /// </summary>
    public class Toggle : Selectable
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        public ToggleEvent onValueChanged = new ToggleEvent();
        private ToggleGroup toggleGroup;
        private bool isOnField;

        public ToggleGroup group
        {
            get { return toggleGroup; }
            set
            {
                if (toggleGroup != null)
                {
                    toggleGroup.toggles.Remove(this);
                }

                toggleGroup = value;
                if (value != null)
                {
                    value.toggles.Add(this);
                }
            }
        }

        public bool isOn
        {
            get { return isOnField; }
            set
            {
                if (isOnField == value)
                {
                    return;
                }

                if (value && toggleGroup != null)
                {
                    foreach (var other in toggleGroup.toggles.ToArray())
                    {
                        if (other != this)
                        {
                            other.isOn = false;
                        }
                    }
                }

                // Setting false always turns the toggle off here, even the last one on in a group
                // that disallows switch-off. Unity's Toggle keeps that one on; in this stub only
                // Click guards that case.
                isOnField = value;
                onValueChanged.Invoke(value);
            }
        }

        internal void Click()
        {
            if (!(isOnField && toggleGroup != null && !toggleGroup.allowSwitchOff))
            {
                isOn = !isOnField;
            }
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        public bool allowSwitchOff;
        [NonSerialized]
        internal readonly List<Toggle> toggles = new List<Toggle>();
    }

    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            public string text;

            public OptionData(string text)
            {
                this.text = text;
            }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int>
        {
        }

        public List<OptionData> options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();
        private int valueField;

        /// <summary>
        /// The chosen option's index, clamped to the options; onValueChanged on a change.
        /// </summary>
        public int value
        {
            get { return valueField; }
            set
            {
                var next = Math.Max(0, Math.Min(value, options.Count - 1));
                if (next != valueField)
                {
                    valueField = next;
                    onValueChanged.Invoke(next);
                }
            }
        }
    }

    /// <summary>
    /// value is clamped to the range, and rounded when wholeNumbers; onValueChanged on a change.
    /// </summary>
    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        public SliderEvent onValueChanged = new SliderEvent();
        private float minField;
        private float maxField = 1f;
        private bool wholeNumbersField;
        private float valueField;

        public float minValue { get { return minField; } set { minField = value; Set(valueField); } }

        public float maxValue { get { return maxField; } set { maxField = value; Set(valueField); } }

        public bool wholeNumbers { get { return wholeNumbersField; } set { wholeNumbersField = value; Set(valueField); } }

        public float value { get { return valueField; } set { Set(value); } }

        private void Set(float input)
        {
            var next = Mathf.Clamp(input, minField, maxField);
            if (wholeNumbersField)
            {
                next = Mathf.Round(next);
            }

            if (next == valueField)
            {
                return;
            }

            valueField = next;
            onValueChanged.Invoke(next);
        }

        internal override string Describe()
        {
            return string.Format("slider {0:F2}", valueField);
        }
    }
}
