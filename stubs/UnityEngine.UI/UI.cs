// Stand-in for UnityEngine.UI and UnityEngine.EventSystems: the UI components hold the state the scripts
// give them (text, sprite, value, listeners); the host reads the text and presses buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		public virtual Color color { get; set; } = Color.white;
		public bool raycastTarget { get; set; } = true;
		public virtual Material material { get; set; }
		public RectTransform rectTransform { get { return transform as RectTransform ?? gameObject.AddComponent<RectTransform>(); } }
		public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }
	}
	public abstract class MaskableGraphic : Graphic { public bool maskable { get; set; } = true; }

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum HorizontalWrapMode { Wrap, Overflow }
	public enum VerticalWrapMode { Truncate, Overflow }

	public class Text : MaskableGraphic
	{
		string value = "";
		public virtual string text { get { return value; } set { this.value = value ?? ""; } }
		public int fontSize { get; set; } = 14;
		public Font font { get; set; }
		public FontStyle fontStyle { get; set; }
		public TextAnchor alignment { get; set; }
		public int resizeTextMaxSize { get; set; }
		public float lineSpacing { get; set; } = 1f;
		/// <summary>
		/// The width comes from a fixed rule, not from measuring glyphs as Unity does: the
		/// character count times the font size times 0.5, so "Hello" at size 14 gives 5 * 14 * 0.5
		/// = 35.
		/// </summary>
		public float preferredWidth { get { return text.Length * fontSize * 0.5f; } }
		/// <summary>
		/// The height is always one line of the font size, however many lines the text wraps to,
		/// unlike Unity, which measures the laid-out text.
		/// </summary>
		public float preferredHeight { get { return fontSize; } }
	}

	public class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
		public enum OriginHorizontal { Left, Right }
		public Sprite sprite { get; set; }
		public Type type { get; set; }
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
		float fill = 1f;
		public bool preserveAspect { get; set; }
	}
	public class RawImage : MaskableGraphic
	{
		public Texture texture { get; set; }
	}

	public enum Transition { None, ColorTint, SpriteSwap, Animation }

	[Serializable]
	public struct ColorBlock
	{
		public Color normalColor { get; set; }
		public Color highlightedColor { get; set; }
		public Color pressedColor { get; set; }
		public Color disabledColor { get; set; }
		public float colorMultiplier { get; set; }
		public static ColorBlock defaultColorBlock { get { return new ColorBlock { normalColor = Color.white, highlightedColor = Color.white, pressedColor = Color.white, disabledColor = Color.gray, colorMultiplier = 1f }; } }
	}
	[Serializable]
	public struct SpriteState
	{
		public Sprite highlightedSprite { get; set; }
		public Sprite pressedSprite { get; set; }
		public Sprite disabledSprite { get; set; }
	}
	public struct Navigation { public Mode mode { get; set; } public enum Mode { None, Horizontal, Vertical, Automatic, Explicit } public static Navigation defaultNavigation { get { return new Navigation(); } } }

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
		public Graphic targetGraphic { get; set; }
		public Image image { get { return targetGraphic as Image ?? GetComponent<Image>(); } set { targetGraphic = value; } }
		public Transition transition { get; set; }
		public ColorBlock colors { get; set; } = ColorBlock.defaultColorBlock;
		public SpriteState spriteState { get; set; }
		public Animator animator { get { return GetComponent<Animator>(); } }
		/// <summary>
		/// This does nothing, unlike Unity, which makes this object the EventSystem's selected
		/// object.
		/// </summary>
		public virtual void Select() { }
		public virtual void OnPointerDown(PointerEventData eventData) { }
		public virtual void OnPointerUp(PointerEventData eventData) { }
	}

	public class Button : Selectable, IPointerClickHandler
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
		/// <summary>What a tap on the button does: nothing when it is not interactable.</summary>
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			// The event's button is not checked here, unlike Unity, which ignores clicks that are
			// not from the left button.
			if (!isActiveAndEnabled || !interactable) return;
			if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject);
			onClick.Invoke();
		}
	}

	public class Slider : Selectable
	{
		public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
		[Serializable] public class SliderEvent : UnityEvent<float> { }
		float current;
		public float minValue { get; set; }
		public float maxValue { get; set; } = 1f;
		public bool wholeNumbers { get; set; }
		public Direction direction { get; set; }
		public SliderEvent onValueChanged { get; set; } = new SliderEvent();
		public float value
		{
			get { return current; }
			set { float v = Mathf.Clamp(wholeNumbers ? Mathf.Round(value) : value, minValue, maxValue); if (v != current) { current = v; onValueChanged.Invoke(v); } }
		}
		/// <summary>
		/// This clamps but does not round when wholeNumbers is set, unlike Unity, which rounds here
		/// as the value setter does.
		/// </summary>
		public void SetValueWithoutNotify(float v) { current = Mathf.Clamp(v, minValue, maxValue); }
	}

	public class Scrollbar : Selectable
	{
		[Serializable] public class ScrollEvent : UnityEvent<float> { }
		/// <summary>
		/// The value is stored as given: no clamp to 0..1 and no onValueChanged call, unlike Unity,
		/// which does both.
		/// </summary>
		public float value { get; set; }
		public float size { get; set; }
		public ScrollEvent onValueChanged { get; set; } = new ScrollEvent();
	}

	public class ToggleGroup : UIBehaviour
	{
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		[Serializable] public class ToggleEvent : UnityEvent<bool> { }
		bool on;
		public ToggleGroup group { get; set; }
		public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
		public bool isOn { get { return on; } set { if (on != value) { on = value; onValueChanged.Invoke(value); } } }
		/// <summary>
		/// The group is never consulted, so toggles in one ToggleGroup do not switch each other off
		/// as they do in Unity.
		/// </summary>
		public void OnPointerClick(PointerEventData eventData) { if (interactable) isOn = !isOn; }
	}

	// What UnityEngine.UI's InputField and TextMesh Pro's TMP_InputField both do here.
	public class InputFieldBase : Selectable
	{
		[Serializable] public class SubmitEvent : UnityEvent<string> { }
		[Serializable] public class OnChangeEvent : UnityEvent<string> { }
		string value = "";
		public string text { get { return value; } set { string v = value ?? ""; if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit); if (v != this.value) { this.value = v; onValueChanged.Invoke(v); } } }
		public int characterLimit { get; set; }
		public bool isFocused { get; private set; }
		public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
		public SubmitEvent onSubmit { get; set; } = new SubmitEvent();
		public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
		public void ActivateInputField() { isFocused = true; }
	}

	public class InputField : InputFieldBase { }

	public class Dropdown : Selectable
	{
		[Serializable] public class OptionData
		{
			public OptionData() { }
			public OptionData(string text) { this.text = text; }
			public OptionData(Sprite image) { this.image = image; }
			public OptionData(string text, Sprite image) { this.text = text; this.image = image; }
			public string text { get; set; }
			public Sprite image { get; set; }
		}
		[Serializable] public class OptionDataList { public List<OptionData> options { get; set; } = new List<OptionData>(); }
		[Serializable] public class DropdownEvent : UnityEvent<int> { }
		int current;
		public List<OptionData> options { get; set; } = new List<OptionData>();
		Text caption;
		Image captionPicture;
		/// <summary>The caption's text and image, as the dropdown's prefab holds them (made on first use).</summary>
		public Text captionText { get { return caption ?? (caption = Part<Text>("Label")); } set { caption = value; } }
		public Image captionImage { get { return captionPicture ?? (captionPicture = Part<Image>("Image")); } set { captionPicture = value; } }
		T Part<T>(string name) where T : Component
		{
			GameObject go = new GameObject(name) { placeholder = true };
			go.transform.SetParent(transform, false);
			return go.AddComponent<T>();
		}
		public RectTransform template { get; set; }
		public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
		public int value { get { return current; } set { int v = options.Count == 0 ? 0 : Mathf.Clamp(value, 0, options.Count - 1); if (v != current) { current = v; RefreshShownValue(); onValueChanged.Invoke(v); } } }
		/// <summary>
		/// The value is not clamped to the options here, unlike Unity, which clamps it as the value
		/// setter does.
		/// </summary>
		public void SetValueWithoutNotify(int v) { current = v; RefreshShownValue(); }
		public void AddOptions(List<string> list) { options.AddRange(list.Select(s => new OptionData(s))); }
		public void AddOptions(List<OptionData> list) { options.AddRange(list); }
		public void AddOptions(List<Sprite> list) { options.AddRange(list.Select(s => new OptionData(s))); }
		/// <summary>
		/// With no options the caption is left as it was, unlike Unity, which clears it; the
		/// caption image is never updated here.
		/// </summary>
		public void RefreshShownValue() { if (captionText != null && current < options.Count) captionText.text = options[current].text; }
		/// <summary>
		/// Show and Hide do nothing, unlike Unity, which builds and removes the list of options.
		/// </summary>
		public void Show() { }
		public void Hide() { }
	}

	public class ScrollRect : UIBehaviour
	{
		public enum MovementType { Unrestricted, Elastic, Clamped }
		public enum ScrollbarVisibility { Permanent, AutoHide, AutoHideAndExpandViewport }
		[Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
		public RectTransform content { get; set; }
		public RectTransform viewport { get; set; }
		public bool horizontal { get; set; } = true;
		public bool vertical { get; set; } = true;
		public MovementType movementType { get; set; }
		public Vector2 velocity { get; set; }
		public Vector2 normalizedPosition { get; set; }
		public float verticalNormalizedPosition { get; set; } = 1f;
		public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();
	}

	public class Mask : UIBehaviour { public bool showMaskGraphic { get; set; } }
	public class RectMask2D : UIBehaviour { }
	public class Shadow : UIBehaviour { public Color effectColor { get; set; } public Vector2 effectDistance { get; set; } }
	public class Outline : Shadow { }

	public abstract class LayoutGroup : UIBehaviour
	{
		public RectOffset padding { get; set; } = new RectOffset();
	}
	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		public float spacing { get; set; }
	}
	public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
	public class GridLayoutGroup : LayoutGroup
	{
		public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }
		public enum Corner { UpperLeft, UpperRight, LowerLeft, LowerRight }
		public enum Axis { Horizontal, Vertical }
		public Vector2 cellSize { get; set; } = new Vector2(100, 100);
		public Vector2 spacing { get; set; }
		public Constraint constraint { get; set; }
	}
	public class ContentSizeFitter : UIBehaviour
	{
		public enum FitMode { Unconstrained, MinSize, PreferredSize }
	}
	public class LayoutElement : UIBehaviour
	{
		public float preferredWidth { get; set; } = -1;
		public float preferredHeight { get; set; } = -1;
	}
	public class AspectRatioFitter : UIBehaviour
	{
		public enum AspectMode { None, WidthControlsHeight, HeightControlsWidth, FitInParent, EnvelopeParent }
		public float aspectRatio { get; set; } = 1f;
	}
	public class CanvasScaler : UIBehaviour
	{
		public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
		public enum ScreenMatchMode { MatchWidthOrHeight, Expand, Shrink }
		public ScaleMode uiScaleMode { get; set; }
		public ScreenMatchMode screenMatchMode { get; set; }
		public Vector2 referenceResolution { get; set; } = new Vector2(800, 600);
		public float scaleFactor { get; set; } = 1f;
	}
	public class GraphicRaycaster : UIBehaviour { }
	public static class LayoutRebuilder
	{
	}
	public static class LayoutUtility
	{
	}
}

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }
	[Serializable]
	public class RectOffset
	{
		public RectOffset() { }
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
		public int left { get; set; }
		public int right { get; set; }
		public int top { get; set; }
		public int bottom { get; set; }
		public int horizontal { get { return left + right; } }
		public int vertical { get { return top + bottom; } }
	}
}

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() { return isActiveAndEnabled; }
	}

	public class BaseEventData
	{
		public BaseEventData() { }
		public BaseEventData(EventSystem eventSystem) { }
		public void Use() { used = true; }
		public bool used { get; private set; }
	}
	public class PointerEventData : BaseEventData
	{
		public enum InputButton { Left, Right, Middle }
		public PointerEventData() { }
		public PointerEventData(EventSystem eventSystem) { }
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public Vector2 pressPosition { get; set; }
		public int pointerId { get; set; }
		public InputButton button { get; set; }
		public bool dragging { get; set; }
	}
	public struct RaycastResult { public GameObject gameObject { get; set; } }

	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IScrollHandler : IEventSystemHandler { void OnScroll(PointerEventData eventData); }
	public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
	public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
	public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }

	public class EventSystem : UIBehaviour
	{
		static EventSystem currentSystem;
		public static EventSystem current { get { return currentSystem != null ? currentSystem : (currentSystem = FindObjectOfType<EventSystem>()); } set { currentSystem = value; } }
		public GameObject currentSelectedGameObject { get; private set; }
		public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
		/// <summary>
		/// No pointer exists here, so both overloads always report false.
		/// </summary>
		public bool IsPointerOverGameObject() { return false; }
		public bool IsPointerOverGameObject(int pointerId) { return false; }
	}

	public class EventTrigger : MonoBehaviour
	{
		[Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }
		[Serializable] public class Entry { public EventTriggerType eventID = EventTriggerType.PointerClick; public TriggerEvent callback = new TriggerEvent(); }
		public List<Entry> triggers { get; set; } = new List<Entry>();
	}
	public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Drag, Drop, Scroll }

	public static class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);
		/// <summary>
		/// Every component of type T gets the call, active or not, unlike Unity, which skips
		/// handlers that are not active and enabled.
		/// </summary>
		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			T[] handlers = target.GetComponents<T>();
			foreach (T h in handlers) functor(h, eventData);
			return handlers.Length > 0;
		}
	}
}
