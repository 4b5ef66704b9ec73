// Stand-in for Rewired (input manager): Player, one player's actions by name. Host/test API:
// Press(action) makes the button down for the next frame, SetAxis(action, value) holds an axis.
using System.Collections.Generic;

namespace Rewired
{
    public sealed partial class Player
    {
        readonly HashSet<string> down = new HashSet<string>();
        readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        internal Player() { }

        public bool GetButtonDown(string actionName) => down.Contains(actionName);

        public float GetAxis(string actionName) => axes.TryGetValue(actionName, out float v) ? v : 0f;

        public void Press(string actionName)
        {
            down.Add(actionName);
            ReInput.NotePress();
        }

        public void SetAxis(string actionName, float value) => axes[actionName] = value;

        internal void EndFrame() => down.Clear();
    }
}
