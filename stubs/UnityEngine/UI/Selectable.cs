// Stand-in for Unity's UI controls Selectable, Button, Toggle, ToggleGroup, Slider and InputField (plain stand-in: values and events, no drawing).
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        bool m_Interactable = true;
        Image m_Image;

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }

        // Unity wires the Image on the same object as the target graphic.
        public Image image
        {
            get { if (m_Image == null) m_Image = GetComponent<Image>(); return m_Image; }
            set { m_Image = value; }
        }

        public bool IsInteractable()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                CanvasGroup g = t.GetComponent<CanvasGroup>();
                if (g != null && !g.interactable) return false;
            }
            return m_Interactable;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsInteractable()) onClick.Invoke();
        }
    }

    public class ToggleGroup : MonoBehaviour { }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }

        public ToggleEvent onValueChanged = new ToggleEvent();
        bool m_IsOn;
        ToggleGroup m_Group;

        public ToggleGroup group { get { return m_Group; } set { m_Group = value; } }

        // Switching one on switches the others of its group off first, as Unity's ToggleGroup does.
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                if (value && m_Group != null)
                    foreach (Toggle t in EngineHost.ActiveComponents<Toggle>())
                        if (t != this && t.m_Group == m_Group) t.isOn = false;
                onValueChanged.Invoke(value);
            }
        }

        // A click flips a toggle; one in a group stays on (none of the game's groups allows switching off).
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsInteractable()) isOn = m_Group != null || !m_IsOn;
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }

        public SliderEvent onValueChanged = new SliderEvent();
        float m_Value;

        public virtual float value
        {
            get { return m_Value; }
            set
            {
                float v = Mathf.Clamp(value, 0f, 1f);
                if (m_Value == v) return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }

        public OnChangeEvent onValueChanged = new OnChangeEvent();
        string m_Text = "";

        public string text
        {
            get { return m_Text; }
            set
            {
                string v = value ?? "";
                if (m_Text == v) return;
                m_Text = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}
