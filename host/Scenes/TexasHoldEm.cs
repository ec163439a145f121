// TexasHoldEm scene.
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    public static class TexasHoldEmScene
    {
        public static void Build()
        {
            // filled by the scene's own work
        }
    }
}
