// Stand-in for the Unity engine's stencil settings (UnityEngine.Rendering): the enums the UI masking code passes.
namespace UnityEngine.Rendering
{
    public enum StencilOp { Keep, Zero, Replace, IncrementSaturate, DecrementSaturate, Invert, IncrementWrap, DecrementWrap }

    public enum CompareFunction { Disabled, Never, Less, Equal, LessEqual, Greater, NotEqual, GreaterEqual, Always }

    [System.Flags]
    public enum ColorWriteMask { Alpha = 1, Blue = 2, Green = 4, Red = 8, All = 15 }
}
