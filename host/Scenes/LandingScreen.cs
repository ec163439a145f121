// LandingScreen scene.
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    public static class LandingScreenScene
    {
        public static void Build()
        {
            // filled by the scene's own work
        }
    }
}
