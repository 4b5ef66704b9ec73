// Stand-in for the 2D DDL dynamic light package (DynamicLight2D): DynamicLight, a light that builds a
// lit mesh around obstacles. Here it keeps the values set on it; Rebuild and Refresh draw nothing.
using UnityEngine;

namespace DynamicLight2D
{
    public partial class DynamicLight : MonoBehaviour
    {
        public Color LightColor = Color.white;
        public float LightRadius = 1f;
        public float RangeAngle = 360f;
        public Vector2 uv_Scale = new Vector2(1f, 1f);

        public void Rebuild() { }

        public void Refresh() { }
    }
}
