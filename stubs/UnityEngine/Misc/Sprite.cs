// Stand-in for the Unity engine's Sprite (UnityEngine): a rect of a texture with a pivot; bounds are in
// world units at pixelsPerUnit pixels per unit.
namespace UnityEngine
{
    public partial class Sprite : Object
    {
        Texture2D _texture;
        Vector2 _pivot;            // in pixels from the rect's lower left corner
        float _pixelsPerUnit = 100f;

        public Rect rect { get; private set; }

        public Texture2D texture => _texture;

        public Bounds bounds
        {
            get
            {
                Vector2 size = rect.size / _pixelsPerUnit;
                Vector2 center = (rect.size / 2f - _pivot) / _pixelsPerUnit;
                return new Bounds(center, size);
            }
        }

        // pivot is given relative to the rect (0..1).
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            return new Sprite
            {
                _texture = texture,
                rect = rect,
                _pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
                _pixelsPerUnit = pixelsPerUnit,
            };
        }
    }
}
