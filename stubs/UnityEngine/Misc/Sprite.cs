// Stand-in for the Unity engine's Sprite (UnityEngine): a rect of a texture with a pivot; bounds are in
// world units at pixelsPerUnit pixels per unit.
namespace UnityEngine
{
    public partial class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        // Pivot in pixels from the rect's lower left corner.
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;

        public Bounds bounds
        {
            get
            {
                Vector2 size = rect.size / pixelsPerUnit;
                Vector2 center = (rect.size / 2f - pivot) / pixelsPerUnit;
                return new Bounds(center, new Vector3(size.x, size.y, 0f));
            }
        }

        // pivot is given relative to the rect (0..1).
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            return new Sprite
            {
                texture = texture,
                rect = rect,
                pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
                pixelsPerUnit = pixelsPerUnit,
            };
        }
    }
}
