// Stand-in for the Unity engine's Animator (UnityEngine): no animation runs; triggers that are set are kept
// until a host or test reads them.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Animator : Behaviour
    {
        [System.NonSerialized] public readonly HashSet<string> SetTriggers = new HashSet<string>();

        public void SetTrigger(string name) => SetTriggers.Add(name);
    }
}
