// Stand-in for the 2D DDL dynamic light package (DynamicLight2D): Fire, a flicker effect added to a
// light's object. Here it only exists.
using UnityEngine;

namespace DynamicLight2D
{
    public partial class Fire : MonoBehaviour { }
}
