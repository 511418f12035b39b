// Stand-in for the Unity engine: UnityEngine.UI components, UnityEngine.Events, UnityEngine.EventSystems
// and the (empty) UnityEngine.Rendering namespace. Components hold their visible state, which the screen
// dump (EngineHost.Dump) prints; there is no drawing and no layout pass.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> m_Calls = new List<Delegate>();
        // The calls the editor's event list names (prefab lines), run first; Instantiate keeps them and
        // RemoveAllListeners leaves them.
        internal readonly List<KeyValuePair<Object, MethodInfo>> m_Persistent = new List<KeyValuePair<Object, MethodInfo>>();

        public void RemoveAllListeners()
        {
            m_Calls.Clear();
        }

        internal void InvokePersistent(object[] args)
        {
            foreach (KeyValuePair<Object, MethodInfo> call in m_Persistent.ToArray())
            {
                call.Value.Invoke(call.Key, call.Value.GetParameters().Length == 0 ? null : args);
            }
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            m_Calls.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            m_Calls.Remove(call);
        }

        public void Invoke()
        {
            InvokePersistent(null);
            foreach (UnityAction call in m_Calls.ToArray())
            {
                call();
            }
        }
    }

    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            m_Calls.Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            m_Calls.Remove(call);
        }

        public void Invoke(T0 arg0)
        {
            InvokePersistent(new object[] { arg0 });
            foreach (UnityAction<T0> call in m_Calls.ToArray())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class AbstractEventData
    {
    }

    public class BaseEventData : AbstractEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }

        public Vector2 delta { get; set; }
    }

    public interface IEventSystemHandler
    {
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public abstract class UIBehaviour : MonoBehaviour
    {
    }
}

namespace UnityEngine.Rendering
{
    // The project only imports this namespace; a namespace needs one type to exist in an assembly.
    internal static class NamespaceMarker
    {
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField]
        private Color m_Color = Color.white;

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }

        public virtual void SetNativeSize()
        {
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        [SerializeField]
        private Sprite m_Sprite;
        [SerializeField]
        private float m_FillAmount = 1f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Math.Clamp(value, 0f, 1f); }
        }

        public override void SetNativeSize()
        {
            if (m_Sprite != null)
            {
                // Sets sizeDelta to the sprite's rect size in pixels. Unity's Image divides that
                // size by its pixelsPerUnit, so the two differ whenever that factor is not 1.
                rectTransform.sizeDelta = m_Sprite.m_Rect.size;
            }
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField]
        private Texture m_Texture;

        public Texture texture
        {
            get { return m_Texture; }
            set { m_Texture = value; }
        }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField]
        private string m_Text = "";
        [SerializeField]
        private int m_FontSize = 14;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; }
        }

        // Estimated from the text: each character one font size wide, lines 1.2 font sizes high.
        public float preferredWidth
        {
            get
            {
                int longest = 0;
                foreach (string line in m_Text.Split('\n'))
                {
                    longest = Math.Max(longest, line.Length);
                }
                return longest * m_FontSize;
            }
        }

        public float preferredHeight
        {
            // Counts one line per '\n' piece and never wraps. Unity's Text measures with the font
            // and wraps to the rect width when wrapping is on.
            get { return m_Text.Split('\n').Length * m_FontSize * 1.2f; }
        }
    }

    public class Selectable : UIBehaviour
    {
        [SerializeField]
        private bool m_Interactable = true;
        private Image m_Image;

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }

        public Image image
        {
            get { return m_Image != null ? m_Image : GetComponent<Image>(); }
            set { m_Image = value; }
        }

        /// <summary>
        /// Empty in this stub. In Unity this makes the object the EventSystem's current selection.
        /// </summary>
        public virtual void Select()
        {
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField]
        private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
            set { m_OnClick = value; }
        }
    }

    public class Toggle : Selectable
    {
        [SerializeField]
        private bool m_IsOn;

        public bool isOn
        {
            get { return m_IsOn; }
            // Only stores the flag. Unity's Toggle also raises onValueChanged and informs its
            // ToggleGroup, and this stub has neither the event nor the group link.
            set { m_IsOn = value; }
        }
    }

    public class ToggleGroup : UIBehaviour
    {
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField]
        private float m_Value;
        [SerializeField]
        private SliderEvent m_OnValueChanged = new SliderEvent();

        public float value
        {
            get { return m_Value; }
            set
            {
                // Clamps to a fixed 0..1. Unity clamps to the slider's minValue and maxValue,
                // which are 0 and 1 by default, and can round to whole numbers.
                float v = Math.Clamp(value, 0f, 1f);
                if (v != m_Value)
                {
                    m_Value = v;
                    m_OnValueChanged.Invoke(v);
                }
            }
        }

        public SliderEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }
    }

    public class InputField : Selectable
    {
        public enum ContentType
        {
            Standard,
            Password
        }

        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [SerializeField]
        private string m_Text = "";
        [SerializeField]
        private int m_CharacterLimit;
        [SerializeField]
        private ContentType m_ContentType;
        [SerializeField]
        private Text m_TextComponent;
        [SerializeField]
        private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        // The field that has the focus: the event system selects one object at a time.
        internal static InputField s_Focused;

        public string text
        {
            get { return m_Text; }
            set
            {
                string t = value ?? "";
                if (m_CharacterLimit > 0 && t.Length > m_CharacterLimit)
                {
                    t = t.Substring(0, m_CharacterLimit);
                }
                if (t == m_Text)
                {
                    return;
                }
                m_Text = t;
                if (m_TextComponent != null)
                {
                    m_TextComponent.text = m_ContentType == ContentType.Password ? new string('*', t.Length) : t;
                }
                m_OnValueChanged.Invoke(t);
            }
        }

        public int characterLimit
        {
            get { return m_CharacterLimit; }
            set { m_CharacterLimit = value; }
        }

        public ContentType contentType
        {
            get { return m_ContentType; }
            set { m_ContentType = value; }
        }

        public bool isFocused
        {
            get { return s_Focused == this; }
        }

        public Text textComponent
        {
            get { return m_TextComponent; }
            set { m_TextComponent = value; }
        }

        public OnValidateInput onValidateInput { get; set; }

        public OnChangeEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public void ActivateInputField()
        {
            s_Focused = this;
        }

        public override void Select()
        {
            s_Focused = this;
        }

        // Typing: each character goes through onValidateInput and the character limit, as keys would.
        internal void Type(string typed)
        {
            string t = "";
            foreach (char c in typed)
            {
                char added = onValidateInput != null ? onValidateInput(t, t.Length, c) : c;
                if (added != '\0' && (m_CharacterLimit <= 0 || t.Length < m_CharacterLimit))
                {
                    t += added;
                }
            }
            text = t;
        }
    }

    // Dragging moves the content with the pointer (vertically, when vertical); on release content pulled
    // below its top goes back to it.
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [SerializeField]
        private RectTransform m_Content;
        [SerializeField]
        private bool m_Vertical = true;
        [SerializeField]
        private float m_VerticalNormalizedPosition = 1f;

        public RectTransform content
        {
            get { return m_Content; }
            set { m_Content = value; }
        }

        public bool vertical
        {
            get { return m_Vertical; }
            set { m_Vertical = value; }
        }

        public float verticalNormalizedPosition
        {
            get { return m_VerticalNormalizedPosition; }
            // Only stores the value and leaves the content where it is. Unity's setter moves the
            // content to match.
            set { m_VerticalNormalizedPosition = value; }
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (m_Vertical && m_Content != null)
            {
                m_Content.anchoredPosition = new Vector2(m_Content.anchoredPosition.x, m_Content.anchoredPosition.y + eventData.delta.y);
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (m_Content != null && m_Content.anchoredPosition.y < 0)
            {
                m_Content.anchoredPosition = new Vector2(m_Content.anchoredPosition.x, 0);
            }
        }
    }

    public abstract class LayoutGroup : UIBehaviour
    {
        [SerializeField]
        private RectOffset m_Padding = new RectOffset();

        public RectOffset padding
        {
            get { return m_Padding; }
            set { m_Padding = value; }
        }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        [SerializeField]
        private Vector2 m_CellSize = new Vector2(100, 100);
        [SerializeField]
        private Vector2 m_Spacing;
        [SerializeField]
        private int m_ConstraintCount = 2;

        public Vector2 cellSize
        {
            get { return m_CellSize; }
            set { m_CellSize = value; }
        }

        public Vector2 spacing
        {
            get { return m_Spacing; }
            set { m_Spacing = value; }
        }

        public int constraintCount
        {
            get { return m_ConstraintCount; }
            set { m_ConstraintCount = value; }
        }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }

    public class LayoutElement : UIBehaviour
    {
        [SerializeField]
        private float m_PreferredWidth = -1;
        [SerializeField]
        private float m_PreferredHeight = -1;

        public float preferredWidth
        {
            get { return m_PreferredWidth; }
            set { m_PreferredWidth = value; }
        }

        public float preferredHeight
        {
            get { return m_PreferredHeight; }
            set { m_PreferredHeight = value; }
        }
    }
}
