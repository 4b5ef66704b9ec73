// Stand-in for the Unity engine's Material (UnityEngine): keeps a main colour.
namespace UnityEngine
{
    public partial class Material : Object
    {
        public Color color { get; set; } = Color.white;

        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
        }
    }
}
