// Stand-in for UnityEngine.UI's value controls (Toggle, ToggleGroup, Slider, Scrollbar, InputField, Dropdown): their values, rules and events as Unity has them.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }
        [field: NonSerialized] public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        bool m_IsOn;
        ToggleGroup m_Group;
        [NonSerialized] ToggleGroup m_Registered;

        public bool isOn { get { return m_IsOn; } set { Set(value, true); } }
        public ToggleGroup group { get { return m_Group; } set { m_Group = value; SetToggleGroup(value); } }

        // An active toggle is registered with its group; one that is on turns the others off.
        void SetToggleGroup(ToggleGroup newGroup)
        {
            m_Registered?.m_Toggles.Remove(this);
            m_Registered = null;
            if (newGroup == null || !IsActive()) return;
            if (!newGroup.m_Toggles.Contains(this)) newGroup.m_Toggles.Add(this);
            m_Registered = newGroup;
            if (m_IsOn) newGroup.NotifyToggleOn(this, true);
        }
        protected override void OnEnable() { SetToggleGroup(m_Group); }
        protected override void OnDisable() { SetToggleGroup(null); }

        internal void Set(bool value, bool sendCallback)
        {
            if (m_IsOn == value) return;
            m_IsOn = value;
            // In a group that does not allow switching off, the last toggle on stays on.
            if (m_Group != null && IsActive() && (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff)))
            {
                m_IsOn = true;
                m_Group.NotifyToggleOn(this, sendCallback);
            }
            if (sendCallback) onValueChanged.Invoke(m_IsOn);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable()) return;
            isOn = !isOn;
        }
    }

    /// <summary>
    /// Nothing here turns a toggle on when the group is enabled with none on and allowSwitchOff
    /// false; Unity's ToggleGroup does that on enable and start.
    /// </summary>
    public class ToggleGroup : UIBehaviour
    {
        [NonSerialized] internal readonly List<Toggle> m_Toggles = new List<Toggle>();
        public bool allowSwitchOff { get; set; }

        internal bool AnyTogglesOn() { return m_Toggles.Exists(t => t.isOn); }
        internal void NotifyToggleOn(Toggle toggle, bool sendCallback)
        {
            // The toggle passed in is not checked for membership; Unity's group throws an
            // ArgumentException when it is not one of its toggles.
            foreach (var t in m_Toggles.ToArray())
                if (t != toggle) t.Set(false, sendCallback);
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        [field: NonSerialized] public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        float m_Value;

        public virtual float value
        {
            get { return m_Value; }
            set
            {
                // Always clamped to 0..1, with no whole-number rounding; Unity's Slider clamps to
                // its minValue..maxValue range, which is 0..1 only by default.
                float v = Mathf.Clamp01(value);
                if (m_Value == v) return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Scrollbar : Selectable
    {
        public class ScrollEvent : UnityEvent<float> { }
        [field: NonSerialized] public ScrollEvent onValueChanged { get; set; } = new ScrollEvent();
        float m_Value, m_Size = 0.2f;

        public float size { get { return m_Size; } set { m_Size = Mathf.Clamp01(value); } }
        public float value
        {
            get { return m_Value; }
            set
            {
                float v = Mathf.Clamp01(value);
                if (m_Value == v) return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }
        [field: NonSerialized] public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        [field: NonSerialized] public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        string m_Text = string.Empty;
        public Text textComponent { get; set; }
        public Graphic placeholder { get; set; }

        public string text
        {
            get { return m_Text; }
            set
            {
                if (m_Text == value) return;
                // No character limit or content-type validation is applied to the new text, as
                // Unity's setter does when they are set.
                m_Text = (value ?? string.Empty).Replace("\0", string.Empty);
                onValueChanged.Invoke(m_Text);
                UpdateLabel();
            }
        }

        protected override void OnEnable() { UpdateLabel(); }

        // The shown text follows the field's text; the placeholder shows only while it is empty.
        void UpdateLabel()
        {
            if (textComponent != null) textComponent.text = m_Text;
            if (placeholder != null) placeholder.enabled = string.IsNullOrEmpty(m_Text);
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text { get; set; }
            public Sprite image { get; set; }
        }
        public class DropdownEvent : UnityEvent<int> { }
        [field: NonSerialized] public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        List<OptionData> m_Options = new List<OptionData>();
        int m_Value;
        public Text captionText { get; set; }

        public List<OptionData> options { get { return m_Options; } set { m_Options = value; RefreshShownValue(); } }
        public int value
        {
            get { return m_Value; }
            set
            {
                if (value == m_Value || m_Options.Count == 0) return;
                m_Value = Mathf.Clamp(value, 0, m_Options.Count - 1);
                RefreshShownValue();
                onValueChanged.Invoke(m_Value);
            }
        }

        protected override void Start() { RefreshShownValue(); }

        // The caption shows the chosen option's text.
        public void RefreshShownValue()
        {
            var data = m_Options.Count > 0 ? m_Options[Mathf.Clamp(m_Value, 0, m_Options.Count - 1)] : null;
            if (captionText != null) captionText.text = data != null && data.text != null ? data.text : string.Empty;
        }
    }
}
