// Stand-in for the Unity engine's Bounds (UnityEngine): an axis-aligned box given by centre and size.
namespace UnityEngine
{
    public partial struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
    }
}
