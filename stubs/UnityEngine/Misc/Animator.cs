// Stand-in for the Unity engine's Animator (UnityEngine): no animation runs, so a trigger does nothing.
namespace UnityEngine
{
    public partial class Animator : Behaviour
    {
        public void SetTrigger(string name) { }
    }
}
