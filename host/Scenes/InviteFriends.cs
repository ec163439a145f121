// InviteFriends scene: the InviteFriends script with its three lists (friends and friend requests, the
// friends that can be invited, Twitter contacts) made from row prefabs, the selection-limit and
// remove-friend popups, the loader, and the singletons its rows call (TwitterLogin, MessageManager,
// ProfilePicManager).
using UnityEngine;
using UnityEngine.UI;
using static Host.SceneKit;

namespace Host
{
    public static class InviteFriendsScene
    {
        public static void Build()
        {
            Add<TwitterLogin>("TwitterLogin");
            Set(Add<ProfilePicManager>("ProfilePicManager"), "DefaultPic",
                Sprite.Create(new Texture2D(1, 1) { name = "DefaultAvatar" }, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f)));
            var messages = Add<MessageManager>("MessageManager");

            var canvas = Go("Canvas");
            var invite = Add<InviteFriends>("InviteFriends", canvas);
            var go = invite.gameObject;
            Label(go, "Title", "Invite Friends");

            Label(go, "FriendsTitle", "Friends");
            invite.FriendsParent = Go("Friends", go);
            invite.FriendPrefab = FriendRow();
            Label(go, "InvitableTitle", "Invite to your table");
            invite.InvitableFriendsParent = Go("InvitableFriends", go);
            invite.InvitableFriendPrefab = InvitableRow();
            Label(go, "TwitterTitle", "Twitter");
            invite.TwitterParent = Go("Twitter", go);
            invite.TwitterEntryPrefab = TwitterRow();
            Button(go, "Back", "Back", invite.OnClickBack, "InviteFriends.OnClickBack");

            invite.SelectionLimitPopUp = Go("SelectionLimitPopUp", canvas, false);
            Label(invite.SelectionLimitPopUp, "Message", "You can select up to " + invite.MaxPlayerForSelection + " friends");
            Button(invite.SelectionLimitPopUp, "Close", "OK", invite.OnClickClosePopUp, "InviteFriends.OnClickClosePopUp");

            invite.RemoveFriendPopUp = Go("RemoveFriendPopUp", canvas, false);
            invite.RemoveFriendText = Label(invite.RemoveFriendPopUp, "Message", "");
            Button(invite.RemoveFriendPopUp, "Yes", "Yes", invite.OnClickConfirmRemove, "InviteFriends.OnClickConfirmRemove");
            Button(invite.RemoveFriendPopUp, "No", "No", invite.OnClickClosePopUp, "InviteFriends.OnClickClosePopUp");

            invite.loader = Go("Loader", canvas, false);
            Label(invite.loader, "Text", "Loading...");

            messages.ToastPanel = Go("Toast", canvas, false);
            messages.ToastText = Label(messages.ToastPanel, "Text", "");
        }

        // A friend or friend request: tick to pick the friend for the table; accept (a request from
        // someone else), cancel (a request), remove (a friend, after the confirmation).
        static GameObject FriendRow()
        {
            var row = EngineHost.CreatePrefab("Friend");
            var info = row.AddComponent<InvitedFriendsInfo>();
            info.FrindsImage = Add<Image>("Picture", row);
            info.NameOfFriends = Label(row, "Name", "");
            info.FriendsLevel = Label(row, "Level", "");
            info.SelectionButton = Add<Toggle>("Select", row);
            var select = info.SelectionButton.gameObject.AddComponent<SelectionToggle>();
            select.Row = info;
            info.SelectionButton.onValueChanged.AddListener(select.Changed);
            info.PendingRequestBtn = Go("PendingRequest", row);
            info.AcceptRequestBtn = RowButton(info.PendingRequestBtn, "Accept", info.OnClickAcceptFriend).gameObject;
            info.CancelRequestBtn = RowButton(row, "Cancel", info.OnClickCancelRequest).gameObject;
            info.RemoveFriendBtn = RowButton(row, "Remove", info.ShowRemoveConfirmation).gameObject;
            return row;
        }

        static GameObject InvitableRow()
        {
            var row = EngineHost.CreatePrefab("InvitableFriend");
            var friend = row.AddComponent<InvitableFriend>();
            friend.toggle = Add<Toggle>("Invite", row);
            Set(friend, "blueBox", Go("BlueBox", row, false));
            Set(friend, "grayBox", Go("GrayBox", row, false));
            Set(friend, "profilePic", Add<Image>("Picture", row));
            Set(friend, "friendNameText", Label(row, "Name", ""));
            Set(friend, "friendStatusText", Label(row, "Status", ""));
            return row;
        }

        static GameObject TwitterRow()
        {
            var row = EngineHost.CreatePrefab("TwitterEntry");
            var entry = row.AddComponent<TwitterEntry>();
            Set(entry, "profilePic", Add<Image>("Picture", row));
            Set(entry, "nameText", Label(row, "Name", ""));
            Set(entry, "checkBox", Add<Toggle>("Select", row));
            var invite = RowButton(row, "Invite", entry.Invite);
            Set(entry, "inviteButton", invite);
            Set(entry, "buttonText", invite.GetComponentInChildren<Text>());
            return row;
        }
    }

    // Stands in for the friend row's toggle wired in the scene to InvitedFriendsInfo.OnClickSelectionCheck
    // (a method without arguments, called on every change): a component of the row, so each clone calls
    // its own row.
    public class SelectionToggle : MonoBehaviour
    {
        public InvitedFriendsInfo Row;

        public void Changed(bool on)
        {
            Row.OnClickSelectionCheck();
        }
    }
}
