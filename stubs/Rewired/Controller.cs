// Stand-in for Rewired (input manager): Controller, a keyboard or pad. Host/test API: PressAnyButton()
// makes a button down for the next frame.

namespace Rewired
{
    public partial class Controller
    {
        bool anyDown;

        public bool GetAnyButtonDown() => anyDown;

        public void PressAnyButton()
        {
            anyDown = true;
            ReInput.NotePress();
        }

        internal void EndFrame() => anyDown = false;
    }
}
