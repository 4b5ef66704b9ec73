// Stand-in for the Unity engine's Bounds (UnityEngine): an axis-aligned box given by centre and size.
namespace UnityEngine
{
    public partial struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

        public Vector3 extents => size * 0.5f;
        public Vector3 min => center - extents;
        public Vector3 max => center + extents;
    }
}
