// LoginScene: no login script is in the source (the start supplies the credentials), so the scene
// holds one object that tells where we are.
using static Host.SceneKit;

namespace Host
{
    public static class LoginScene
    {
        public static void Build()
        {
            Go("LoginScene");
        }
    }
}
