// InviteFriends scene.
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    public static class InviteFriendsScene
    {
        public static void Build()
        {
            // filled by the scene's own work
        }
    }
}
