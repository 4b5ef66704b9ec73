// Stand-in for the Unity engine's Canvas (UnityEngine): the root of a UI tree; holds no drawing state.
namespace UnityEngine
{
    public partial class Canvas : Behaviour
    {
    }
}
