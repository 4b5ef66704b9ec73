// Stand-in for Rewired (input manager): Controller, a keyboard or pad. Nothing presses its buttons.

namespace Rewired
{
    public partial class Controller
    {
        public bool GetAnyButtonDown() => false;
    }
}
