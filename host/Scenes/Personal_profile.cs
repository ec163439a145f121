// Personal_profile scene.
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    public static class Personal_profileScene
    {
        public static void Build()
        {
            // filled by the scene's own work
        }
    }
}
