// LandingScreen scene, private tables: the panel LandingScreenScript.GoToPrivateTable opens, with the
// create-table form (CreatePrivateTableController and the response holders it reads, the chosen friends),
// the "my private tables" list (PrivateTableManagerScript's filters, a PrivateTableItemController row
// per table), the table invitations (InvitedFriendsTable / InvitedTables, InviteTableController rows) and
// the panel's connection script (PrivateTableConnectionResponse). The form comes before the connection
// script: its OnEnable reads UserData.LastLevel, which the connection script's OnEnable clears.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Host.SceneKit;

namespace Host
{
    public static partial class LandingScreenScene
    {
        /// <summary>
        /// Builds the private-tables panel in four sections, each with its scripts on the section's
        /// own object: the create form, the list of the player's own tables, the invitations, and
        /// the connection script with its loaders.
        /// </summary>
        static partial void BuildPrivateTables()
        {
            var panel = Go("PrivateTablePanel", Canvas, false);
            // The panel is kept on Landing so it can be opened later; the rest of the method only
            // hangs children under it.
            Landing.PrivateTablePanel = panel;
            Label(panel, "Title", "Private Tables");

            // ---- create-table form ----
            var form = Go("CreateTable", panel);
            // The controller and the four response holders below share the form's object, so they
            // are all enabled or disabled together with the form.
            var create = form.AddComponent<CreatePrivateTableController>();
            form.AddComponent<CreatePrivateTableResponse>();
            form.AddComponent<FillDropDownPrivateTableResponse>();
            form.AddComponent<GetBuyInResponse>();
            form.AddComponent<GetStakesResponse>();
            create.blueBG = Go("BlueBG", form, false);
            Label(form, "Title", "Create a private table");
            create.TableName_InputField = Add<InputField>("TableName", form);
            // Each UI listener drops the event's value and calls a handler with no argument; the
            // controls those handlers need are assigned to fields on the controller.
            create.TableName_InputField.onEndEdit.AddListener(_ => create.OnTableNameValueEntered());
            var id = Go("TableId", form);
            create.TableIdText = Label(id, "Value", "");
            // The lambda reads PrivateTableConnectionResponse.instance when the button is pressed.
            // A method group here would read instance now, before the connection script further
            // down has been added.
            Button(id, "GetId", "Get Table ID", () => PrivateTableConnectionResponse.instance.GetPrivateTableIDRequest(), "PrivateTableConnectionResponse.GetPrivateTableIDRequest");
            create.PotType_DropDown = Add<Dropdown>("PotType", form);
            create.PotType_DropDown.onValueChanged.AddListener(_ => create.OnPotTypeDropDownValueChange());
            create.TableType_DropDown = Add<Dropdown>("TableType", form);
            create.TableType_DropDown.onValueChanged.AddListener(_ => create.OnTableTypeDropDownValueChange());
            create.SelectBlind_DropDown = Add<Dropdown>("Blind", form);
            create.SelectBlind_DropDown.onValueChanged.AddListener(_ => create.OnBlindDropDownValueChange());
            create.BuyInSlider = Add<Slider>("BuyInSlider", form);
            create.BuyInSlider.onValueChanged.AddListener(_ => create.OnBuyInValueChanges());
            create.BuyInBox = Add<InputField>("BuyIn", form);
            create.MoneyType = Add<Dropdown>("MoneyType", form);
            // Options are appended in this order, so the dropdown's index 0 is Virtual Money and
            // index 1 is Real Money.
            create.MoneyType.AddOptions(new List<string> { "Virtual Money", "Real Money" });
            create.MoneyType.onValueChanged.AddListener(_ => create.OnClickSelectMoneyType());
            var charge = Go("TableCharge", form);
            Label(charge, "Title", "Table charge");
            create.TableChargeText = Label(charge, "Value", "");
            create.MinInviteFriendNotification = Go("MinInviteFriendNotification", form, false);
            Label(create.MinInviteFriendNotification, "Text", "Invite at least one friend");
            Button(form, "InviteFriends", "Invite Friends", create.OnClickInviteFriend, "CreatePrivateTableController.OnClickInviteFriend");
            create.InviteFriendsParent = Go("InvitedFriends", form);
            // The friend row is a separate prefab from InvitedFriendRow, not a child of
            // InviteFriendsParent.
            create.InvitedFriends = InvitedFriendRow();
            Button(form, "Create", "Create Table", create.OnCreatePrivateTable, "CreatePrivateTableController.OnCreatePrivateTable");

            // ---- my private tables ----
            var mine = Go("MyTables", panel);
            // The manager and GetAllMyPrivateTableResponse share the MyTables object.
            var manager = mine.AddComponent<PrivateTableManagerScript>();
            mine.AddComponent<GetAllMyPrivateTableResponse>();
            Button(mine, "VirtualMoney", "Virtual Money", manager.OnVirtualMoneyClick, "PrivateTableManagerScript.OnVirtualMoneyClick");
            Button(mine, "RealMoney", "Real Money", manager.OnRealMoneyClick, "PrivateTableManagerScript.OnRealMoneyClick");
            // Both status filters start on; StatusToggle shows why building them sends no request.
            manager.ActiveToggle = StatusToggle(mine, "Active", manager);
            manager.InActiveToggle = StatusToggle(mine, "Inactive", manager);
            var header = Go("Header", mine);
            // Each column key serves as both the button's name and its label. Foreach gives every
            // iteration a fresh column variable, so the button for "buy_in" calls
            // OnSortClick("buy_in") rather than the last key.
            foreach (var column in new[] { "table_name", "blinds", "buy_in", "pot_type", "request_sent", "players", "status" })
                Button(header, column, column, () => manager.OnSortClick(column), "PrivateTableManagerScript.OnSortClick " + column);
            manager.ContentParent = Go("Tables", mine);
            // The row template is a prefab from TableRow, kept apart from ContentParent.
            manager.PrivateTableItemPrefab = TableRow();

            // ---- table invitations ----
            var invitations = Go("Invitations", panel);
            var invited = invitations.AddComponent<InvitedFriendsTable>();
            // The button needs an action when it is created, but the PanelOpener can only be added
            // once the button's object exists. So a no-op is passed now, and opener.Open is added
            // as a listener below.
            var show = Button(invitations, "ShowInvitations", "My Invitations", () => { }, "ShowInvitations/PanelOpener.Open");
            var list = Go("InvitationList", invitations, false);
            list.AddComponent<InvitedTables>();
            var opener = show.gameObject.AddComponent<PanelOpener>();
            opener.Panel = list;
            show.onClick.AddListener(opener.Open);
            // The invitation template is made inside the list itself, so it sits beside the rows
            // cloned from it.
            invited.TableItemParent = list;
            invited.TableItem = InvitationRow(list);

            // ---- the panel's connection script and its loaders ----
            var connection = Go("PrivateTableConnection", panel);
            var response = connection.AddComponent<PrivateTableConnectionResponse>();
            // The loaders and the black layer hang on the panel, not on the connection object,
            // although only the connection script holds them.
            response.Loader = Go("Loader", panel, false);
            Label(response.Loader, "Text", "Loading...");
            response.BlackLayer = Go("BlackLayer", panel, false);
            response.GamePlayLoader = Go("GamePlayLoader", panel, false);
            Label(response.GamePlayLoader, "Text", "Joining the table...");
        }

        // A status filter: on at start, each change asks for the list again.
        static Toggle StatusToggle(GameObject parent, string name, PrivateTableManagerScript manager)
        {
            var toggle = Add<Toggle>(name, parent);
            // isOn is set before the listener is added, so this starting value never calls
            // OnStatusToggleChange.
            toggle.isOn = true;
            Label(toggle.gameObject, "Label", name);
            toggle.onValueChanged.AddListener(_ => manager.OnStatusToggleChange());
            return toggle;
        }

        // A row of the "my private tables" list; tapping it joins the table.
        static GameObject TableRow()
        {
            var row = EngineHost.CreatePrefab("TableItem");
            var item = row.AddComponent<PrivateTableItemController>();
            // ID_Text is given the label named Name. The other labels follow the header's column
            // order, with RequestSent_Text under RequestsSent.
            item.ID_Text = Label(row, "Name", "");
            item.Blind_Text = Label(row, "Blinds", "");
            item.BuyIn_Text = Label(row, "BuyIn", "");
            item.PotType_Text = Label(row, "PotType", "");
            item.RequestSent_Text = Label(row, "RequestsSent", "");
            item.Players_Text = Label(row, "Players", "");
            item.Status_Text = Label(row, "Status", "");
            // The Join button calls OnClickItem on this row's own controller.
            RowButton(row, "Join", item.OnClickItem);
            return row;
        }

        // The invitation template (InvitedFriendsTable shows the first invitation in it and clones it for
        // the others).
        static GameObject InvitationRow(GameObject parent)
        {
            var row = Go("Invitation", parent);
            var item = row.AddComponent<InviteTableController>();
            item.ID_Value = Label(row, "Table", "");
            item.Blind_Value = Label(row, "Blinds", "");
            item.BuyIn_Value = Label(row, "BuyIn", "");
            item.PotType_Value = Label(row, "PotType", "");
            // RequestSent_Value is given the label named InvitedBy.
            item.RequestSent_Value = Label(row, "InvitedBy", "");
            item.Player_Value = Label(row, "Players", "");
            // Accept and Reject sit under one object, Accept_Reject_Buttons, so the pair is
            // reached through that single field.
            item.Accept_Reject_Buttons = Go("AcceptReject", row);
            RowButton(item.Accept_Reject_Buttons, "Accept", item.OnClickAccepted);
            RowButton(item.Accept_Reject_Buttons, "Reject", item.OnClickRejected);
            item.Status_Value = Label(row, "Status", "");
            return row;
        }

        // A chosen friend on the form; the cross takes the friend out of the selection.
        static GameObject InvitedFriendRow()
        {
            var row = EngineHost.CreatePrefab("InvitedFriend");
            var friend = row.AddComponent<InvitedFriend>();
            friend.PlayerName = Label(row, "Name", "");
            friend.PlayerLevel = Label(row, "Level", "");
            // Remove calls OnClickCrossButton on this row's InvitedFriend.
            RowButton(row, "Remove", friend.OnClickCrossButton);
            return row;
        }
    }
}
