// Stand-in for the Unity engine's Camera and Light (UnityEngine): nothing is rendered or lit. Camera.main
// is the first camera made that is still alive, active and enabled.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Camera : Behaviour
    {
        static readonly List<Camera> _all = new List<Camera>();

        public Camera() { _all.Add(this); }

        public static Camera main
        {
            get
            {
                _all.RemoveAll(c => c == null);
                return _all.Find(c => c.isActiveAndEnabled);
            }
        }
    }

    public partial class Light : Behaviour
    {
    }
}
