/*
 * Tests the splash scene's version check, using a different reply file for each case. The same
 * version leads to LoginScene. Both a newer version and a newer patch show the update popup. With
 * no reply file at all, the no-internet popup appears and the scene stays.
 */
using UnityEngine;
using Xunit;

public class SplashTests
{
    // The splash checks the version: same (or older) -> LoginScene; newer (1.1, or the patch 1.0.1) ->
    // update popup whose buttons act; no web service -> no-internet popup.
    [Fact]
    public void VersionCheck()
    {
        using (var g = new Game("SplashScene", "splash.json"))
        {
            Assert.True(g.Until(() => EngineHost.LoadedScene == "LoginScene"));
            Assert.Contains("LoginScene", g.Show());
        }
        // A newer patch alone is enough to show the update popup.
        using (var g = new Game("SplashScene", "splash-patch.json"))
            Assert.True(g.Until(() => g.Show().Contains("UpdateRequiredPopup")));
        using (var g = new Game("SplashScene", "splash-newer.json"))
        {
            Assert.True(g.Until(() => g.Show().Contains("UpdateRequiredPopup")));
            Assert.DoesNotContain("NoInternetPopup", g.Show());
            Assert.Equal("", g.Do("click Splash.Download"));
            // Download opens the store page, and the harness records the call as a log line.
            Assert.True(g.Logged("Application.OpenURL: https://play.google.com/"));
            Assert.Equal("", g.Do("click Splash.Quit"));
            // Quit only raises the quit request, so the loaded scene stays the splash.
            Assert.True(EngineHost.QuitRequested);
            Assert.Equal("SplashScene", EngineHost.LoadedScene);
        }
        // Without a reply file the version service never answers, which leads to the no-internet
        // popup.
        using (var g = new Game("SplashScene"))
        {
            Assert.True(g.Until(() => g.Show().Contains("NoInternetPopup")));
            Assert.DoesNotContain("UpdateRequiredPopup", g.Show());
            Assert.Equal("SplashScene", EngineHost.LoadedScene);
        }
    }
}
