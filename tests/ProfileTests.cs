using System;
using System.IO;
using Kakera;
using UnityEngine;
using Xunit;

public class ProfileTests
{
    static Game Loaded(params string[] replies)
    {
        var g = new Game("Personal_profile", replies);
        Assert.True(g.Until(() => g.Show().Contains("City: dropdown \"Bengaluru\"") && g.Show().Contains("UserLevel: \"Gold\"")), g.Show());
        return g;
    }

    // The six requests fill the form with the saved choices (the details asked for by the player's id,
    // the option lists before or after them), the stats and best hand; the loader closes; the footer
    // comes over SmartFox once the profile has joined the lobby room.
    [Fact]
    public void ViewProfile()
    {
        using (var g = Loaded("profile.json", "profile-lists-late.json"))
            Assert.True(g.Until(() => g.Show().Contains("Gender: dropdown \"Female\"") && g.Show().Contains("Language: dropdown \"Hindi\"")
                && g.Show().Contains("Currency: dropdown \"INR\"") && g.Show().Contains("RecoveryQuestion: dropdown \"Your favourite colour?\"")), g.Show());
        using (var g = Loaded("profile.json"))
        {
            var show = g.Show();
            foreach (var line in new[] { "FirstName: input \"Jane\"", "Email: input \"jane@example.com\"", "MobileNo: input \"9876543210\"",
                "Gender: dropdown \"Female\"", "Country: dropdown \"India\"", "State: dropdown \"Karnataka\"", "Language: dropdown \"Hindi\"",
                "Currency: dropdown \"INR\"", "RecoveryQuestion: dropdown \"Your favourite colour?\"", "RealMoney: \"$ 250.5\"", "VirtualMoney: \"12000\"" })
                Assert.Contains(line, show);
            Assert.DoesNotContain("Loader", show);
            g.Do("click UI_Manager_Personal.OnGameInfoButtonClick");
            show = g.Show();
            Assert.Contains("Hands_Won: \"45\"", show);
            Assert.Contains("Card2: image card14", show);
            Assert.Contains("Location: \"India\"", show);
        }
    }

    // The saved state and city show whichever of the details and the country list comes first; a
    // player's new country clears them and the lists follow the choices.
    [Fact]
    public void LocationCascade()
    {
        using (var g = Loaded("profile.json", "profile-countries-late.json"))
            Assert.Contains("State: dropdown \"Karnataka\"", g.Show());
        using (var g = Loaded("profile.json"))
        {
            Assert.Equal("", g.Do("set InputFieldsValue.Country Nepal"));
            Assert.True(g.Until(() => g.Do("set InputFieldsValue.state Bagmati") == ""));
            Assert.True(g.Until(() => g.Show().Contains("City: dropdown \"Select City\"")));
            Assert.Equal("", g.Do("set InputFieldsValue.City Kathmandu"));
            Assert.Contains("State: dropdown \"Bagmati\"", g.Show());
            Assert.Contains("error: no option \"Mumbai\"", g.Do("set InputFieldsValue.City Mumbai"));
        }
    }

    // Save sends the form for an empty or 10-character number and shows the reply; another length
    // sends nothing.
    [Fact]
    public void SaveProfile()
    {
        using (var g = Loaded("profile.json", "profile-save.json"))
        {
            g.Do("set InputFieldsValue.FirstName Ann");
            g.Do("set InputFieldsValue.Country Nepal");
            Assert.True(g.Until(() => g.Do("set InputFieldsValue.state Bagmati") == ""));
            Assert.True(g.Until(() => g.Do("set InputFieldsValue.City Kathmandu") == ""));
            g.Do("set InputFieldsValue.MobileNo 12345");
            g.Do("click InputFieldsValue.SaveButtonClick");
            EngineHost.RunFor(2);
            Assert.DoesNotContain("ToastText", g.Show());
            g.Do("set InputFieldsValue.MobileNo 0123456789");
            g.Do("click InputFieldsValue.SaveButtonClick");
            Assert.True(g.Until(() => g.Show().Contains("ToastText: \"Saved Ann\"")));
            EngineHost.RunFor(3);
            g.Do("set InputFieldsValue.MobileNo \"\"");
            g.Do("click InputFieldsValue.SaveButtonClick");
            Assert.True(g.Until(() => g.Show().Contains("ToastText: \"Saved\"")));
        }
    }

    // The picture the device picker hands back shows on the profile.
    [Fact]
    public void ProfilePicture()
    {
        var png = Path.Combine(Path.GetTempPath(), "profile-pic-" + Guid.NewGuid() + ".png");
        File.WriteAllBytes(png, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAQAAAADCAIAAAA7ljmRAAAAEElEQVR4nGP4z8AARww4OQD1MQv1NXv7ggAAAABJRU5ErkJggg=="));
        try
        {
            using (var g = Loaded("profile.json"))
            {
                Unimgpicker.PathToReturn = png;
                g.Do("click InputFieldsValue.OnClickUploadProfilePic");
                Assert.True(g.Until(() => g.Show().Contains("ProfilePic: image (4x3)")));
            }
        }
        finally { Unimgpicker.PathToReturn = null; File.Delete(png); }
    }

    // The tabs show either the form or the game info.
    [Fact]
    public void InfoTabs()
    {
        using (var g = new Game("Personal_profile", "profile.json"))
        {
            EngineHost.Frame();
            Assert.Contains("PersonalInfoBack", g.Show());
            Assert.DoesNotContain("GamePanelInfo", g.Show());
            g.Do("click UI_Manager_Personal.OnGameInfoButtonClick");
            Assert.Contains("GameInfoBack", g.Show());
            Assert.DoesNotContain("Content_Personal_Profile", g.Show());
            Assert.DoesNotContain("PersonalInfoBack", g.Show());
            g.Do("click UI_Manager_Personal.OnPersonalInfoButtonClick");
            Assert.Contains("Content_Personal_Profile", g.Show());
            Assert.DoesNotContain("GamePanelInfo", g.Show());
        }
    }

    // Opened from the lobby, Back logs out and opens the landing screen, Logout the login scene, with no
    // failed scene load on the way.
    [Fact]
    public void BackAndLogout()
    {
        foreach (var (button, scene) in new[] { ("InputFieldsValue.SendLogoutRequest LandingScreen", "LandingScreen"), ("InputFieldsValue.DisconnectConnection", "LoginScene") })
            using (var g = new Game("LandingScreen", "lobby.json", "profile.json"))
            {
                Assert.True(g.Until(() => g.Show().Contains("VirtualMoney: \"12000\"")));
                g.Do("click FooterController.OnPlayerProfileClick");
                g.Do("click LandingScreenScript.OnEditProfileClick");
                Assert.True(g.Until(() => g.Show().Contains("City: dropdown \"Bengaluru\"")));
                Assert.Contains("-> click " + button, g.Show());
                g.Do("click " + button);
                g.Until(() => false, 3);
                Assert.Equal(scene, EngineHost.LoadedScene);
                Assert.True(g.Logged("Succesfully logout"));
                Assert.False(g.Logged("couldn't be loaded"));
            }
    }

    // The pending requests from the lobby room show as a badge; each answer goes to the server,
    // lowers the count and drops its row; the last one closes the popup and the badge.
    [Fact]
    public void FriendRequests()
    {
        using (var g = Loaded("profile.json"))
        {
            Assert.Contains("NumberOfFriendRequest: \"2\"", g.Show());
            g.Do("click FooterController.OnClickFriendRequestNotification");
            Assert.Contains("Name: \"bob\"", g.Show());
            g.Do("click PendingFriendRequestHandler.AcceptRequest 501");
            Assert.True(g.Until(() => g.Logged("Friend request answered")));
            Assert.True(g.Logged("(int) requestId: 501"));
            Assert.Contains("NumberOfFriendRequest: \"1\"", g.Show());
            Assert.DoesNotContain("alice", g.Show());
            g.Do("click PendingFriendRequestHandler.RejectRequest 502");
            Assert.True(g.Logged("(int) requestStatus: 2"));
            Assert.DoesNotContain("NotificationPopUp", g.Show());
            Assert.DoesNotContain("FriendRequestNotificationIcon", g.Show());
        }
    }
}
