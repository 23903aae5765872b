// Stand-in for the Unity engine's UI and events (UnityEngine.UI, UnityEngine.EventSystems,
// UnityEngine.Events): Text, Image, Slider, Button, ScrollRect, pointer handlers. They keep their
// values for the host to show and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public abstract class UnityEventBase { }
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void RemoveListener(UnityAction call) { calls.Remove(call); }
        public void RemoveAllListeners() { calls.Clear(); }
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
    }
    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { calls.Remove(call); }
        public void RemoveAllListeners() { calls.Clear(); }
        public void Invoke(T0 arg) { foreach (var c in calls.ToArray()) c(arg); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
        /// <summary>
        /// A plain property here, unlike Unity, where it reads and sets the event system's
        /// currentSelectedGameObject.
        /// </summary>
        public GameObject selectedObject { get; set; }
    }
    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public GameObject pointerPress { get; set; }
    }
    public class UIBehaviour : MonoBehaviour { }
    public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick }
    // Calls what a scene wired to a pointer event, as the Inspector's Event Trigger does.
    public class EventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
    {
        [Serializable] public class TriggerEvent : Events.UnityEvent<BaseEventData> { }
        [Serializable] public class Entry { public EventTriggerType eventID; public TriggerEvent callback = new TriggerEvent(); }
        public List<Entry> triggers = new List<Entry>();
        void Fire(EventTriggerType t, BaseEventData e) { foreach (var x in triggers.ToArray()) if (x.eventID == t) x.callback.Invoke(e); }
        public void OnPointerDown(PointerEventData e) { Fire(EventTriggerType.PointerDown, e); }
        public void OnPointerUp(PointerEventData e) { Fire(EventTriggerType.PointerUp, e); }
        public void OnPointerClick(PointerEventData e) { Fire(EventTriggerType.PointerClick, e); }
    }
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject g) { currentSelectedGameObject = g; }
        /// <summary>
        /// This always returns false, as no pointer state is tracked here; in Unity it tells
        /// whether the pointer is over a UI object.
        /// </summary>
        public bool IsPointerOverGameObject() { return false; }
        public bool IsPointerOverGameObject(int pointerId) { return false; }
        internal override void EngineEnable() { current = this; }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
        public Material material { get; set; }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }
    public class MaskableGraphic : Graphic { }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
        public TextAnchor alignment { get; set; }
    }
    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        public Sprite sprite { get; set; }
        /// <summary>
        /// This stub gets and sets sprite itself; in Unity, overrideSprite is a separate value that
        /// leaves sprite unchanged and falls back to it when unset.
        /// </summary>
        public Sprite overrideSprite { get { return sprite; } set { sprite = value; } }
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
        float fill = 1f;
        public Type type { get; set; }
        public FillMethod fillMethod { get; set; }
        public bool preserveAspect { get; set; }
    }
    public class RawImage : MaskableGraphic { public Texture texture { get; set; } }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public Graphic targetGraphic { get; set; }
        /// <summary>
        /// This stub falls back to the object's own Image when targetGraphic is not one; Unity's
        /// getter returns targetGraphic as Image only.
        /// </summary>
        public Image image { get { return targetGraphic as Image ?? GetComponent<Image>(); } }
    }
    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        /// <summary>
        /// eventData is ignored, so any pointer button clicks; Unity's Button reacts only to the
        /// left button.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData) { if (isActiveAndEnabled && interactable) onClick.Invoke(); }
    }
    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        float val;
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        public bool wholeNumbers { get; set; }
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        public float value
        {
            get { return val; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (wholeNumbers) v = Mathf.Round(v);
                if (v == val) return;
                val = v;
                onValueChanged.Invoke(v);
            }
        }
        public float normalizedValue { get { return Mathf.InverseLerp(minValue, maxValue, val); } set { this.value = Mathf.Lerp(minValue, maxValue, value); } }
    }
    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        bool on;
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public bool isOn { get { return on; } set { if (on != value) { on = value; onValueChanged.Invoke(value); } } }
    }
    public class ScrollRect : UIBehaviour
    {
        public RectTransform content { get; set; }
        public float horizontalNormalizedPosition { get; set; }
        public float verticalNormalizedPosition { get; set; } = 1f;
        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set { horizontalNormalizedPosition = value.x; verticalNormalizedPosition = value.y; }
        }
    }
}
