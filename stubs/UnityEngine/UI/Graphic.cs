// Stand-in for the Unity engine's UI graphics (UnityEngine.UI): Graphic and MaskableGraphic keep colour,
// material and stencil state; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract partial class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public abstract partial class MaskableGraphic : Graphic
    {
        protected bool m_ShouldRecalculateStencil = true;
        protected Material m_MaskMaterial;
        protected int m_StencilValue;

        public bool maskable { get; set; } = true;

        // The material the graphic would render with, after masking is applied.
        public virtual Material GetModifiedMaterial(Material baseMaterial) => baseMaterial;
    }
}
