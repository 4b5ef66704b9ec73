// Stand-in for the Unity engine's RectTransformUtility (UnityEngine): screen point tests against UI rects.
// UI is taken as drawn in screen space, so a screen point is compared with the rect at the transform's position.
namespace UnityEngine
{
    public static partial class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            if (rect == null)
                return false;
            Vector2 local = screenPoint - (Vector2)rect.position;
            return rect.rect.Contains(local);
        }
    }
}
