// Stand-in for the Unity engine's Vector2Int (UnityEngine): a pair of integers.
namespace UnityEngine
{
    public partial struct Vector2Int
    {
        public int x;
        public int y;

        public Vector2Int(int x, int y) { this.x = x; this.y = y; }
    }
}
