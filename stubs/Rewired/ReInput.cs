// Stand-in for Rewired (input manager): ReInput, the entry to the players and controllers. An input
// device stand-in: nothing is pressed unless the host or a test presses it. A press is "down" for
// one frame; a hidden GameObject made on the first press clears it at the end of each frame.
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
    public static partial class ReInput
    {
        public static readonly PlayerHelper players = new PlayerHelper();
        public static readonly ControllerHelper controllers = new ControllerHelper();

        static RewiredDriver driver;

        internal static void NotePress()
        {
            if (driver != null) return;
            GameObject go = new GameObject("[Rewired]");
            Object.DontDestroyOnLoad(go);
            driver = go.AddComponent<RewiredDriver>();
        }

        internal static void EndFrame()
        {
            players.EndFrame();
        }

        public sealed partial class PlayerHelper
        {
            readonly Dictionary<int, Player> byId = new Dictionary<int, Player>();

            public Player GetPlayer(int playerId)
            {
                if (!byId.TryGetValue(playerId, out Player p)) byId[playerId] = p = new Player();
                return p;
            }

            internal void EndFrame()
            {
                foreach (Player p in byId.Values) p.EndFrame();
            }
        }

        public sealed partial class ControllerHelper
        {
            // Connected pads; none unless the host adds one.
            public readonly List<Controller> Joysticks = new List<Controller>();
            public readonly Controller Keyboard = new Controller();
        }
    }

    internal sealed class RewiredDriver : MonoBehaviour
    {
        void LateUpdate() => ReInput.EndFrame();
    }
}
