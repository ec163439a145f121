// The scene registry: one builder per scene name the game loads (Unity's scene files are not written).
using UnityEngine;

namespace Host
{
    public static class Scenes
    {
        public static void RegisterAll()
        {
            SceneKit.Wiring.Clear();
            EngineHost.RegisterScene("SplashScene", SplashScene.Build);
            EngineHost.RegisterScene("LoginScene", LoginScene.Build);
            EngineHost.RegisterScene("LandingScreen", LandingScreenScene.Build);
            EngineHost.RegisterScene("Personal_profile", Personal_profileScene.Build);
            EngineHost.RegisterScene("InviteFriends", InviteFriendsScene.Build);
            EngineHost.RegisterScene("TexasHoldEm", TexasHoldEmScene.Build);
        }
    }
}
