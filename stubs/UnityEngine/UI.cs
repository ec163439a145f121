// Stand-in for the Unity engine's uGUI controls, UnityEvents and EventSystems, written from the game's callers (plain values, no drawing).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    [Serializable]
    public abstract class UnityEventBase
    {
        internal List<Delegate> listeners = new List<Delegate>();
        public void RemoveAllListeners() { listeners.Clear(); }
        /// <summary>
        /// Always 0 in this stub, unlike Unity, which counts the listeners set up in the Inspector.
        /// </summary>
        public int GetPersistentEventCount() { return 0; }
        internal int ListenerCount { get { return listeners.Count; } }

        // A copy for an Instantiate clone: listeners on objects inside the clone point at their clones.
        internal UnityEventBase CloneFor(Dictionary<Object, Object> map)
        {
            var copy = (UnityEventBase)Activator.CreateInstance(GetType(), true);
            foreach (Delegate d in listeners) copy.listeners.Add(Engine.RemapDelegate(d, map));
            return copy;
        }
        protected void AddDelegate(Delegate d) { if (d != null) listeners.Add(d); }
        protected void RemoveDelegate(Delegate d) { listeners.Remove(d); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddDelegate(call); }
        public void RemoveListener(UnityAction call) { RemoveDelegate(call); }
        public void Invoke() { foreach (Delegate d in listeners.ToArray()) ((UnityAction)d)(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddDelegate(call); }
        public void RemoveListener(UnityAction<T0> call) { RemoveDelegate(call); }
        public void Invoke(T0 arg0) { foreach (Delegate d in listeners.ToArray()) ((UnityAction<T0>)d)(arg0); }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) { AddDelegate(call); }
        public void RemoveListener(UnityAction<T0, T1> call) { RemoveDelegate(call); }
        public void Invoke(T0 arg0, T1 arg1) { foreach (Delegate d in listeners.ToArray()) ((UnityAction<T0, T1>)d)(arg0, arg1); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
    public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }

    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
        void OnEnable() { if (current == null) current = this; }
        void OnDisable() { if (ReferenceEquals(current, this)) current = null; }
    }

    public class BaseEventData
    {
        /// <summary>
        /// The event system is not kept here, so selectedObject below is a plain value, unlike
        /// Unity, where it reads and sets the event system's selected object.
        /// </summary>
        public BaseEventData(EventSystem eventSystem) { }
        public GameObject selectedObject { get; set; }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 delta { get; set; }
        public int clickCount { get; set; } = 1;
        public int pointerId { get; set; }
        public InputButton button { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject pointerEnter { get; set; }
    }
}

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public class Font : Object { }
    public class Material : Object { }

    public sealed class Canvas : Behaviour
    {
        public int sortingOrder;
        public bool overrideSorting;
    }

    public sealed class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public abstract class Graphic : UIBehaviour
    {
        Color colorValue = Color.white;
        public virtual Color color { get { return colorValue; } set { colorValue = value; } }
        public bool raycastTarget { get; set; } = true;
        public Material material { get; set; }
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
        /// <summary>
        /// Both are empty here; in Unity, SetAllDirty schedules a rebuild, and on an Image
        /// SetNativeSize resizes the RectTransform to the sprite's size.
        /// </summary>
        public void SetAllDirty() { }
        public void SetNativeSize() { }
        /// <summary>
        /// Sets the alpha of color at once, ignoring duration, unlike Unity, which tweens the
        /// CanvasRenderer's color over time and leaves Graphic.color unchanged.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { Color c = color; c.a = alpha; color = c; }
        /// <summary>
        /// Sets color at once, ignoring duration and useAlpha, unlike Unity, which tweens the
        /// CanvasRenderer's color and leaves Graphic.color unchanged.
        /// </summary>
        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { color = targetColor; }
    }

    public abstract class MaskableGraphic : Graphic
    {
        public bool maskable { get; set; } = true;
    }

    public class Text : MaskableGraphic
    {
        string textValue = "";
        public Text() { color = new Color(0.19607843f, 0.19607843f, 0.19607843f, 1f); }
        public virtual string text { get { return textValue; } set { textValue = value ?? ""; } }
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool supportRichText { get; set; } = true;
        public bool resizeTextForBestFit { get; set; }
        public float lineSpacing { get; set; } = 1f;
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        float fill = 1f;
        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get; set; }
        public Type type { get; set; }
        public FillMethod fillMethod { get; set; } = FillMethod.Radial360;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
        public bool fillClockwise { get; set; } = true;
        public int fillOrigin { get; set; }
        public bool preserveAspect { get; set; }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);
    }

    public class Selectable : UIBehaviour
    {
        bool interactableValue = true;
        public bool interactable { get { return interactableValue; } set { interactableValue = value; } }
        public Graphic targetGraphic { get; set; }
        public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
        /// <summary>
        /// Checks only this control's own flag, unlike Unity, which also returns false when an
        /// enclosing CanvasGroup is not interactable.
        /// </summary>
        public virtual bool IsInteractable() { return interactableValue; }
        public virtual void Select() { if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject); }
    }

    public class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        ButtonClickedEvent onClickValue = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return onClickValue; } set { onClickValue = value; } }

        /// <summary>
        /// Any pointer button triggers a click here, unlike Unity, which acts on a click only for
        /// the left button.
        /// </summary>
        void Press() { if (IsActive() && IsInteractable()) onClickValue.Invoke(); }
        public virtual void OnPointerClick(PointerEventData eventData) { Press(); }
        public virtual void OnSubmit(BaseEventData eventData) { Press(); }
    }

    public class ToggleGroup : UIBehaviour
    {
        readonly List<Toggle> toggles = new List<Toggle>();
        public bool allowSwitchOff { get; set; }
        internal void RegisterToggle(Toggle t) { if (!toggles.Contains(t)) toggles.Add(t); }
        internal void UnregisterToggle(Toggle t) { toggles.Remove(t); }
        public void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle t in toggles.ToArray()) if (!ReferenceEquals(t, toggle)) t.isOn = false;
        }
        public bool AnyTogglesOn() { return toggles.Exists(t => t.isOn); }
        public IEnumerable<Toggle> ActiveToggles() { return toggles.FindAll(t => t.isOn); }
        public void SetAllTogglesOff() { bool old = allowSwitchOff; allowSwitchOff = true; foreach (Toggle t in toggles.ToArray()) t.isOn = false; allowSwitchOff = old; }
    }

    public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        bool on;
        ToggleGroup groupValue;
        public ToggleEvent onValueChanged = new ToggleEvent();
        public Graphic graphic;

        public bool isOn { get { return on; } set { Set(value, true); } }
        public ToggleGroup group
        {
            get { return groupValue; }
            set
            {
                if (groupValue != null) groupValue.UnregisterToggle(this);
                groupValue = value;
                if (value != null) { value.RegisterToggle(this); if (on && IsActive()) value.NotifyToggleOn(this); }
            }
        }

        void Set(bool value, bool sendCallback)
        {
            if (on == value) return;
            on = value;
            if (groupValue != null && IsActive() && (on || (!groupValue.AnyTogglesOn() && !groupValue.allowSwitchOff)))
            {
                on = true;
                groupValue.NotifyToggleOn(this);
            }
            if (sendCallback) onValueChanged.Invoke(on);
        }

        /// <summary>
        /// Any pointer button toggles here, unlike Unity, which acts on a click only for the left
        /// button.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData) { if (IsActive() && IsInteractable()) isOn = !isOn; }
        public virtual void OnSubmit(BaseEventData eventData) { OnPointerClick(null); }
    }

    public class InputField : Selectable
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }
        public enum InputType { Standard, AutoCorrect, Password }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        string textValue = "";
        SubmitEvent onEndEditValue = new SubmitEvent();
        OnChangeEvent onValueChangedValue = new OnChangeEvent();

        public SubmitEvent onEndEdit { get { return onEndEditValue; } set { onEndEditValue = value; } }
        public OnChangeEvent onValueChanged { get { return onValueChangedValue; } set { onValueChangedValue = value; } }
        public OnValidateInput onValidateInput { get; set; }
        public Text textComponent { get; set; }
        public Graphic placeholder { get; set; }
        public int characterLimit { get; set; }
        public ContentType contentType { get; set; }
        public LineType lineType { get; set; }
        public InputType inputType { get; set; }
        public bool readOnly { get; set; }
        public bool isFocused { get; private set; }
        public int caretPosition { get; set; }

        public string text
        {
            get { return textValue; }
            set
            {
                string v = value ?? "";
                if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
                if (v == textValue) return;
                textValue = v;
                if (textComponent != null) textComponent.text = contentType == ContentType.Password ? new string('*', v.Length) : v;
                onValueChangedValue.Invoke(textValue);
            }
        }

        public void ActivateInputField() { isFocused = true; }
        public void DeactivateInputField() { if (isFocused) { isFocused = false; onEndEditValue.Invoke(textValue); } }
        public void ForceLabelUpdate() { }
    }

    public class Dropdown : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class OptionData
        {
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
            public OptionData(Sprite image) { this.image = image; }
            public OptionData(string text, Sprite image) { this.text = text; this.image = image; }
            public string text { get; set; }
            public Sprite image { get; set; }
        }
        [Serializable] public class DropdownEvent : UnityEvent<int> { }

        List<OptionData> optionList = new List<OptionData>();
        int valueIndex;
        Text caption;
        DropdownEvent onValueChangedValue = new DropdownEvent();

        public List<OptionData> options { get { return optionList; } set { optionList = value; RefreshShownValue(); } }
        public DropdownEvent onValueChanged { get { return onValueChangedValue; } set { onValueChangedValue = value; } }
        public Image captionImage { get; set; }
        public Text itemText { get; set; }
        public RectTransform template { get; set; }

        // The label showing the chosen option (a child "Label", as a new dropdown has).
        public Text captionText
        {
            get
            {
                if (caption is null)
                {
                    var label = new GameObject("Label");
                    label.transform.SetParent(transform, false);
                    caption = label.AddComponent<Text>();
                }
                return caption;
            }
            set { caption = value; }
        }

        internal override void Attached() { _ = captionText; }

        public int value
        {
            get { return valueIndex; }
            set
            {
                if (value == valueIndex || optionList.Count == 0) return;
                valueIndex = Mathf.Clamp(value, 0, optionList.Count - 1);
                RefreshShownValue();
                onValueChangedValue.Invoke(valueIndex);
            }
        }

        public void RefreshShownValue()
        {
            OptionData d = optionList.Count > 0 ? optionList[Mathf.Clamp(valueIndex, 0, optionList.Count - 1)] : null;
            captionText.text = d != null ? (d.text ?? "") : "";
            if (captionImage != null) captionImage.sprite = d?.image;
        }

        public void AddOptions(List<OptionData> options) { optionList.AddRange(options); RefreshShownValue(); }
        public void AddOptions(List<string> options) { foreach (string s in options) optionList.Add(new OptionData(s)); RefreshShownValue(); }
        public void AddOptions(List<Sprite> options) { foreach (Sprite s in options) optionList.Add(new OptionData(s)); RefreshShownValue(); }
        public void ClearOptions() { optionList.Clear(); valueIndex = 0; RefreshShownValue(); }
        /// <summary>
        /// Show and Hide do nothing in this stub, unlike Unity, which builds and removes the option
        /// list from the template.
        /// </summary>
        public void Show() { }
        public void Hide() { }
        public virtual void OnPointerClick(PointerEventData eventData) { Show(); }
    }

    public class Slider : Selectable
    {
        public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
        [Serializable] public class SliderEvent : UnityEvent<float> { }

        float minValueField, maxValueField = 1f, valueField;
        bool whole;
        SliderEvent onValueChangedValue = new SliderEvent();

        public SliderEvent onValueChanged { get { return onValueChangedValue; } set { onValueChangedValue = value; } }
        public RectTransform fillRect { get; set; }
        public RectTransform handleRect { get; set; }
        public Direction direction { get; set; }

        public float minValue { get { return minValueField; } set { if (minValueField == value) return; minValueField = value; Set(valueField, true); } }
        public float maxValue { get { return maxValueField; } set { if (maxValueField == value) return; maxValueField = value; Set(valueField, true); } }
        public bool wholeNumbers { get { return whole; } set { if (whole == value) return; whole = value; Set(valueField, true); } }
        public float value { get { return whole ? Mathf.Round(valueField) : valueField; } set { Set(value, true); } }
        public float normalizedValue
        {
            get { return Mathf.Approximately(minValueField, maxValueField) ? 0 : Mathf.InverseLerp(minValueField, maxValueField, value); }
            set { this.value = Mathf.Lerp(minValueField, maxValueField, value); }
        }

        void Set(float input, bool sendCallback)
        {
            float v = Mathf.Clamp(input, minValueField, maxValueField);
            if (whole) v = Mathf.Round(v);
            if (valueField == v) return;
            valueField = v;
            if (sendCallback) onValueChangedValue.Invoke(v);
        }
    }

    public class Scrollbar : Selectable
    {
        public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
        [Serializable] public class ScrollEvent : UnityEvent<float> { }

        float valueField, sizeField = 0.2f;
        ScrollEvent onValueChangedValue = new ScrollEvent();

        public ScrollEvent onValueChanged { get { return onValueChangedValue; } set { onValueChangedValue = value; } }
        public RectTransform handleRect { get; set; }
        public Direction direction { get; set; }
        public int numberOfSteps { get; set; }
        public float size { get { return sizeField; } set { sizeField = Mathf.Clamp01(value); } }
        public float value
        {
            get
            {
                float v = valueField;
                if (numberOfSteps > 1) v = Mathf.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1);
                return v;
            }
            set
            {
                float v = Mathf.Clamp01(value);
                if (valueField == v) return;
                valueField = v;
                onValueChangedValue.Invoke(this.value);
            }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        Vector2 position = new Vector2(0, 1);
        ScrollRectEvent onValueChangedValue = new ScrollRectEvent();

        public RectTransform content { get; set; }
        public RectTransform viewport { get; set; }
        public Scrollbar horizontalScrollbar { get; set; }
        public Scrollbar verticalScrollbar { get; set; }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public Vector2 velocity { get; set; }
        public ScrollRectEvent onValueChanged { get { return onValueChangedValue; } set { onValueChangedValue = value; } }
        /// <summary>
        /// The position is only stored here and no content moves, unlike Unity, which works it out
        /// from the bounds of content and viewport and moves the content when it is set.
        /// </summary>
        public Vector2 normalizedPosition
        {
            get { return position; }
            set { if (position == value) return; position = value; onValueChangedValue.Invoke(position); }
        }
        public float horizontalNormalizedPosition { get { return position.x; } set { normalizedPosition = new Vector2(value, position.y); } }
        public float verticalNormalizedPosition { get { return position.y; } set { normalizedPosition = new Vector2(position.x, value); } }
        public void StopMovement() { velocity = Vector2.zero; }
    }

    public static class LayoutRebuilder
    {
        /// <summary>
        /// Both do nothing here, unlike Unity, which recomputes the layout of the given
        /// RectTransform.
        /// </summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
        public static void MarkLayoutForRebuild(RectTransform rect) { }
    }
}
