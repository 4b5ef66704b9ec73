// Stand-in for the Unity engine's Text (UnityEngine.UI): a UI graphic holding a string.
namespace UnityEngine.UI
{
    public partial class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";
    }
}
