// Stand-in for the Unity engine's ScrollRect (UnityEngine.UI): a scroll view keeping its scroll position.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public partial class ScrollRect : UIBehaviour
    {
        float _vertical = 1f;

        // 0 is the bottom, 1 the top.
        public float verticalNormalizedPosition
        {
            get => _vertical;
            set => _vertical = Mathf.Clamp01(value);
        }
    }
}
