// Stand-in for the Unity engine's GridLayoutGroup (UnityEngine.UI): keeps the grid's cell size and spacing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public partial class GridLayoutGroup : UIBehaviour
    {
        public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
        public Vector2 spacing { get; set; } = Vector2.zero;
    }
}
