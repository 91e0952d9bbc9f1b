// Stand-in for Unity's engine (UnityEngine.UI, UnityEngine.EventSystems): UI components and pointer events.
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool interactable = true;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public RectTransform rectTransform => (RectTransform)transform;
    }
    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, disabledColor;
        public static ColorBlock defaultColorBlock => new ColorBlock
        {
            normalColor = Color.white, highlightedColor = new Color(0.96f, 0.96f, 0.96f), pressedColor = new Color(0.78f, 0.78f, 0.78f),
            disabledColor = new Color(0.78f, 0.78f, 0.78f, 0.5f)
        };
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public ColorBlock colors = ColorBlock.defaultColorBlock;
    }

    /// <summary>
    /// This Button has no onClick event, unlike Unity's Button.
    /// </summary>
    public class Button : Selectable { }

    public class Slider : Selectable
    {
        float v;
        public float minValue = 0, maxValue = 1;
        public float value
        {
            get => v;
            // Setting the value here only clamps it, while Unity's Slider also raises
            // onValueChanged when the value changes.
            set => v = Mathf.Clamp(value, minValue, maxValue);
        }
    }

    public class Scrollbar : Selectable
    {
        float v;
        public float value { get => v; set => v = Mathf.Clamp01(value); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public class PointerEventData { public Vector2 position; }
}
