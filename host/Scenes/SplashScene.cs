// SplashScene: the version check (Splash) with its popups, and the InternetConnection singleton it asks.
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    public static class SplashScene
    {
        /// <summary>
        /// The InternetConnection object is made first, outside the canvas; the Splash script and
        /// its popups follow.
        /// </summary>
        public static void Build()
        {
            Add<InternetConnection>("InternetConnection");

            var canvas = Go("Canvas");
            var splash = Add<Splash>("Splash", canvas);

            var update = Go("UpdateRequiredPopup", canvas, false);
            Label(update, "Message", "A new version is available. Please update to continue.");
            Button(update, "Download", "Download", splash.Download, "Splash.Download");
            Button(update, "Quit", "Quit", splash.Quit, "Splash.Quit");
            // The popups and the loader reach Splash through Set by member name, not by direct
            // field assignment.
            Set(splash, "updateRequiredPopup", update);

            var noInternet = Go("NoInternetPopup", canvas, false);
            Label(noInternet, "Message", "No internet connection. Please check your connection and try again.");
            // Retry runs the update check again with true; Quit on both popups calls the same
            // Splash.Quit.
            Button(noInternet, "Retry", "Retry", () => splash.CheckForUpdates(true), "Splash.CheckForUpdates true");
            Button(noInternet, "Quit", "Quit", splash.Quit, "Splash.Quit");
            Set(splash, "noInternetPopup", noInternet);

            var loader = Go("Loader", canvas, false);
            Set(splash, "Loader", loader);
            Set(splash, "LoaderText", Label(loader, "LoaderText", ""));
        }
    }
}
