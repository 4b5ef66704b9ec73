/*
 * An Image that, when nested under a stencil mask and carrying no active Mask itself, swaps its
 * material for a stencil variant. That variant draws only where the enclosing mask did not write,
 * which produces a cut-out.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

/// <summary>
/// UGUI Image遮罩(TextHole靠兩個Label, 圖片不得已要重寫, Stencil不好用。)
/// UGUI Image components runtime created will not act as the mask in target rect.
/// </summary>
public class HoleImage : Image
{
    public override Material GetModifiedMaterial(Material baseMaterial)
    {
        Material toUse = baseMaterial;

        if (m_ShouldRecalculateStencil)
        {
            var rootCanvas = MaskUtilities.FindRootSortOverrideCanvas(transform);
            m_StencilValue = maskable ? MaskUtilities.GetStencilDepth(transform, rootCanvas) : 0;
            m_ShouldRecalculateStencil = false;
        }

        var maskComponent = GetComponent<Mask>();

        if (m_StencilValue > 0)
        {
            if (maskComponent == null || !maskComponent.IsActive())
            {
                // The reference and read mask are (1 << depth) - 1, with write mask 0. At depth 1
                // both are 1, and NotEqual draws pixels only where the stencil is not 1, leaving
                // the stencil unchanged.
                var maskMat = StencilMaterial.Add(toUse, (1 << m_StencilValue) - 1, StencilOp.Keep, CompareFunction.NotEqual, ColorWriteMask.All, (1 << m_StencilValue) - 1, 0);
                // StencilMaterial keeps reference counts for shared materials, so the previous
                // cached material is released before being replaced.
                StencilMaterial.Remove(m_MaskMaterial);
                m_MaskMaterial = maskMat;
                toUse = m_MaskMaterial;
            }
        }

        return toUse;
    }
}
