// Stand-in for the Unity engine's Image (UnityEngine.UI): a UI graphic showing a sprite.
namespace UnityEngine.UI
{
    public partial class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }

        // Sizes the rect to the sprite's pixel size.
        public void SetNativeSize()
        {
            if (sprite != null && rectTransform != null)
                rectTransform.sizeDelta = sprite.rect.size;
        }
    }
}
