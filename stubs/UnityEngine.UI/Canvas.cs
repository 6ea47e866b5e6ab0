// Stand-in for the canvas side of Unity's UI: Canvas, CanvasGroup, CanvasScaler, layout and mask settings (kept, not applied), and RectTransformUtility's screen-to-rect math.
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
    }

    // Selectable.IsInteractable reads interactable; blocksRaycasts is for whoever decides what a pointer hits.
    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public class RectOffset
    {
        public int left { get; set; }
        public int right { get; set; }
        public int top { get; set; }
        public int bottom { get; set; }
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
    }

    public static class RectTransformUtility
    {
        // Unity's math: the ray through the screen point (from the camera, or straight into the screen for an
        // overlay canvas when cam is null) meets the rect's plane; the hit is given in the rect's local space.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Ray ray;
            if (cam != null) ray = cam.ScreenPointToRay(screenPoint);
            else ray = new Ray(new Vector3(screenPoint.x, screenPoint.y, -100f), Vector3.forward);
            var plane = new Plane(rect.rotation * Vector3.back, rect.position);
            if (!plane.Raycast(ray, out float distance)) return false;
            localPoint = rect.InverseTransformPoint(ray.GetPoint(distance));
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class CanvasScaler : UIBehaviour
    {
        public Vector2 referenceResolution { get; set; } = new Vector2(800, 600);
    }

    public abstract class LayoutGroup : UIBehaviour
    {
        public RectOffset padding { get; set; } = new RectOffset();
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize { get; set; } = new Vector2(100, 100);
        public Vector2 spacing { get; set; }
    }

    public class RectMask2D : UIBehaviour { }
}
