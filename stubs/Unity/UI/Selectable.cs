// Stand-in for Unity's UnityEngine.UI selectables (Selectable, Button, Toggle, ToggleGroup, Slider, Dropdown, InputField) — not the engine; a small replacement so the game's scripts run outside Unity.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        // A press reaches the widget only when it is interactable, enabled and on an active object.
        internal bool Pressable => interactable && isActiveAndEnabled;
    }

    // Events live in private fields, so an Instantiated copy starts with no listeners added by code (as in Unity);
    // a Button's inspector-wired listeners are serialized and so copied.
    public class Button : Selectable, IPointerClickHandler
    {
        [SerializeField] UnityEvent m_OnClick = new UnityEvent();
        public UnityEvent onClick => m_OnClick;
        public void OnPointerClick(PointerEventData eventData) { if (Pressable) m_OnClick.Invoke(); }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [SerializeField] bool m_IsOn;
        ToggleGroup m_Group;
        readonly UnityEvent<bool> m_OnValueChanged = new UnityEvent<bool>();
        public UnityEvent<bool> onValueChanged => m_OnValueChanged;

        public ToggleGroup group
        {
            get => m_Group;
            set
            {
                m_Group?.toggles.Remove(this);
                m_Group = value;
                if (value == null) return;
                value.toggles.Add(this);
                if (m_IsOn) value.TurnOthersOff(this);
            }
        }

        public bool isOn
        {
            get => m_IsOn;
            set
            {
                if (value == m_IsOn) return;
                // The group keeps one toggle on: its last one on cannot be turned off.
                if (!value && m_Group != null && !m_Group.AnyOtherOn(this)) return;
                m_IsOn = value;
                if (value) m_Group?.TurnOthersOff(this);
                m_OnValueChanged.Invoke(value);
            }
        }

        internal void ForceOff() { m_IsOn = false; m_OnValueChanged.Invoke(false); }
        public void OnPointerClick(PointerEventData eventData) { if (Pressable) isOn = !isOn; }
        void OnDestroy() => m_Group?.toggles.Remove(this);
    }

    public class ToggleGroup : MonoBehaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();
        internal bool AnyOtherOn(Toggle t) => toggles.Exists(o => o != t && o.isOn);
        internal void TurnOthersOff(Toggle on)
        {
            foreach (var t in toggles.ToArray()) if (t != on && t.isOn) t.ForceOff();
        }
    }

    public class Slider : Selectable
    {
        [SerializeField] float m_Value;
        readonly UnityEvent<float> m_OnValueChanged = new UnityEvent<float>();
        public UnityEvent<float> onValueChanged => m_OnValueChanged;
        // Range 0..1 (Unity's default; the game sets no other).
        public float value
        {
            get => m_Value;
            set { value = Mathf.Clamp01(value); if (value == m_Value) return; m_Value = value; m_OnValueChanged.Invoke(value); }
        }
    }

    public class Dropdown : Selectable
    {
        [SerializeField] int m_Value;
        readonly UnityEvent<int> m_OnValueChanged = new UnityEvent<int>();
        public UnityEvent<int> onValueChanged => m_OnValueChanged;
        public int value
        {
            get => m_Value;
            set { if (value == m_Value) return; m_Value = value; m_OnValueChanged.Invoke(value); }
        }
    }

    public class InputField : Selectable
    {
        [SerializeField] string m_Text = "";
        public string text { get => m_Text; set => m_Text = value ?? ""; }
    }
}
