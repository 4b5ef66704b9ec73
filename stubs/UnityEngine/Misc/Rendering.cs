// Stand-in for the Unity engine's stencil settings (UnityEngine.Rendering): the enum values the UI masking code passes.
namespace UnityEngine.Rendering
{
    public enum StencilOp { Keep }

    public enum CompareFunction { NotEqual = 6 }

    [System.Flags]
    public enum ColorWriteMask { All = 15 }
}
