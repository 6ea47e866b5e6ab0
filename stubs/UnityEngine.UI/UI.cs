// Stand-in for UnityEngine.UI: the components with their state and events; no layout engine, nothing drawn.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public virtual Material material { get; set; }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public CanvasRenderer canvasRenderer { get { return GetComponent<CanvasRenderer>(); } }
        /// <summary>
        /// Image keeps this empty body, so its SetNativeSize does nothing, unlike Unity's Image,
        /// which sizes the rect to its sprite.
        /// </summary>
        public virtual void SetNativeSize() { }
    }

    public abstract class MaskableGraphic : Graphic { public bool maskable { get; set; } = true; }

    public class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = string.Empty;
        public int fontSize { get; set; } = 14;
        public Font font { get; set; }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite { get; set; }
        /// <summary>
        /// The same field as sprite, so setting it replaces sprite; Unity keeps a separate override
        /// that shows in place of sprite while set.
        /// </summary>
        public Sprite overrideSprite { get { return sprite; } set { sprite = value; } }
        public Type type { get; set; }
        float m_FillAmount = 1f;
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);
        public override void SetNativeSize()
        {
            if (texture == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(Mathf.RoundToInt(texture.width * uvRect.width), Mathf.RoundToInt(texture.height * uvRect.height));
        }
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        public bool interactable { get; set; } = true;
        public Graphic targetGraphic { get; set; }
        public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
        // As Unity: interactable, and no enabled CanvasGroup up the hierarchy (up to one that ignores its parents) forbids it.
        public virtual bool IsInteractable()
        {
            if (!interactable) return false;
            for (var t = transform; t != null; t = t.parent)
            {
                bool stop = false;
                foreach (var g in t.GetComponents<CanvasGroup>())
                {
                    if (g.enabled && !g.interactable) return false;
                    if (g.ignoreParentGroups) stop = true;
                }
                if (stop) break;
            }
            return true;
        }
        // As Unity: a left press selects an interactable Selectable.
        public virtual void OnPointerDown(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left && IsInteractable()) Select(); }
        public virtual void OnPointerUp(PointerEventData eventData) { }
        public virtual void OnPointerEnter(PointerEventData eventData) { }
        public virtual void OnPointerExit(PointerEventData eventData) { }
        public virtual void Select() { EventSystem.current?.SetSelectedGameObject(gameObject); }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        // Listeners added at run time are not copied by Instantiate, as in Unity.
        [field: NonSerialized] public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable()) return;
            onClick.Invoke();
        }
    }
}

namespace UnityEngine
{
    public class Font : Object { }
    public sealed class CanvasRenderer : Component
    {
        public Texture texture { get; private set; }
        public void SetTexture(Texture t) { texture = t; }
    }
}
