// Stand-in for the Unity engine's StencilMaterial (UnityEngine.UI): no renderer is rebuilt here, so Add
// hands back a copy of the material and Remove lets it go.
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    public static partial class StencilMaterial
    {
        public static Material Add(Material baseMat, int stencilID, StencilOp operation, CompareFunction compareFunction,
            ColorWriteMask colorWriteMask, int readMask, int writeMask)
        {
            if (baseMat == null)
                return null;
            return new Material(baseMat);
        }

        public static void Remove(Material customMat)
        {
        }
    }
}
