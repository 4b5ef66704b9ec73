// Stand-in for the Unity engine's Mask (UnityEngine.UI): marks its children as masked; every point is a
// valid raycast location.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public partial class Mask : UIBehaviour
    {
        public RectTransform rectTransform => transform as RectTransform;

        public virtual bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) => true;
    }

    // Helpers the masking code uses to find the canvas and count enclosing masks.
    public static partial class MaskUtilities
    {
        // The top-most Canvas among the transform and its parents (null when there is none).
        public static Transform FindRootSortOverrideCanvas(Transform start)
        {
            Transform found = null;
            for (Transform t = start; t != null; t = t.parent)
                if (t.GetComponent<Canvas>() != null)
                    found = t;
            return found;
        }

        // How many active masks enclose the transform, counting parents up to stopAfter.
        public static int GetStencilDepth(Transform transform, Transform stopAfter)
        {
            int depth = 0;
            if (transform == stopAfter)
                return depth;
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                Mask m = t.GetComponent<Mask>();
                if (m != null && m.IsActive())
                    depth++;
                if (t == stopAfter)
                    break;
            }
            return depth;
        }
    }
}
