// Stand-in for the Unity engine's renderers (UnityEngine): Renderer, SpriteRenderer, MeshRenderer and
// SpriteMask keep what is set on them; nothing is drawn.
namespace UnityEngine
{
    public partial class Renderer : Component
    {
        Material _material;
        [System.NonSerialized] bool _ownMaterial;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";

        // The renderer's own material: on first use a copy is made, so a copied object does not share it.
        public Material material
        {
            get
            {
                if (!_ownMaterial)
                {
                    _material = _material == null ? new Material() : new Material(_material);
                    _ownMaterial = true;
                }
                return _material;
            }
            set
            {
                _material = value;
                _ownMaterial = true;
            }
        }
    }

    public partial class SpriteRenderer : Renderer
    {
        Vector2? _size;

        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;

        // Drawn size in world units: the sprite's size unless set.
        public Vector2 size
        {
            get => _size ?? (sprite != null ? (Vector2)sprite.bounds.size : Vector2.zero);
            set => _size = value;
        }
    }

    public partial class MeshRenderer : Renderer
    {
    }

    public partial class SpriteMask : Renderer
    {
    }
}
