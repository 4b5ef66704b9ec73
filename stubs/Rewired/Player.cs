// Stand-in for Rewired (input manager): Player, one player's actions by name. Host/test API:
// Press(action) makes the button down for the next frame; axes read 0.
using System.Collections.Generic;

namespace Rewired
{
    public sealed partial class Player
    {
        readonly HashSet<string> down = new HashSet<string>();

        internal Player() { }

        public bool GetButtonDown(string actionName) => down.Contains(actionName);

        public float GetAxis(string actionName) => 0f;

        public void Press(string actionName)
        {
            down.Add(actionName);
            ReInput.NotePress();
        }

        internal void EndFrame() => down.Clear();
    }
}
