/*
 * Drives the private-table creation screen, turning server dropdown data into pot type, table type
 * and blind choices, and collecting the table settings that are sent back. Server responses call
 * back into the shared static instance, filling index-aligned lists that mirror each dropdown's
 * options. Changing the blind or moving the buy-in slider asks the server for buy-ins, and the
 * answer resets the buy-in box. Before loading the invite scene, the current selections are saved
 * into UserData, and Resetvalue restores them from there. Creating a table first checks the user's
 * balance for the current money type against the server's minimum.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CreatePrivateTableController : MonoBehaviour
{
    public const string GameName = "Texas Holdem";
    /// <summary>
    /// Set in Awake, so response handlers can reach this screen once it has loaded.
    /// </summary>
    public static CreatePrivateTableController instance;

    public GameObject InvitedFriends;
    public GameObject InviteFriendsParent;
    public Dropdown PotType_DropDown;
    /// <summary>
    /// PotTypeList and PotTypeIdList are index-aligned with PotType_DropDown's options, so a
    /// dropdown value can index either list.
    /// </summary>
    public List<string> PotTypeList;
    public List<int> PotTypeIdList;

    public Dropdown TableType_DropDown;
    /// <summary>
    /// These three lists are index-aligned with TableType_DropDown's options and are rebuilt
    /// together in AssignValuesToTableTypeDropDown.
    /// </summary>
    public List<int> TableTypeIDValues;
    public List<string> MaxPlayerList;
    public List<string> TableTypeValue;

    public Dropdown SelectBlind_DropDown;
    /// <summary>
    /// The four blind lists are index-aligned with SelectBlind_DropDown's options;
    /// stakeIdList.Count also sets how many positions the buy-in slider maps to.
    /// </summary>
    public List<int> stakeIdList;
    public List<string> BigBlindList;
    public List<string> SmallBlindList;
    public List<string> BlindValueList;

    public Dropdown MoneyType;
    public Slider BuyInSlider;
    public InputField BuyInBox;
    public int LastIndex = -1;

    public float LastSliderValue;
    /// <summary>
    /// Set by AssignBuyInValueInitialy to the slider fraction for one buy-in step, e.g. 5 buy-ins
    /// give 1/4 = 0.25.
    /// </summary>
    public float MultiPlyer;
    public InputField TableName_InputField;
    public Text TableIdText;
    public Text TableChargeText;

    //Resend Values

    public int GameTypeId;
    public string tableName;
    public int minPlayers;
    public int maxPlayers;
    public string tableType;
    public int userId;
    public string tableId;
    public string Curr_BuyInValue;
    public int Curr_BuyInIdValue;

    public GameObject MinInviteFriendNotification;
    public GameObject blueBG;
    /// <summary>
    /// When set, the next slider change is ignored and the flag is cleared; SetSliderValue also
    /// clears it.
    /// </summary>
    bool ChangeValueByDropDown;
    void Awake()
    {
        instance = this;
    }
    void OnEnable()
    {
        Debug.Log("Enable CreatePrivateTableController");
        Debug.Log("GameTypeId : " + GameTypeId + " , tableName : " + tableName + " , minPlayers : " + minPlayers + " , maxPlayers : " + maxPlayers + " , tableType : " + tableType + " , userId : " + userId + " , tableId : " + tableId);
        if (LandingScreenScript.GameMoneytype == "Virtual Money")
        {
            // The blue background is only switched on here, never off, so it stays on after a
            // later switch to real money.
            blueBG.SetActive(true);
        }
        // Returning from the profile or invite screen requests the dropdown data and the table
        // charge at once and rebuilds the invited-friend rows.
        if (UserData.LastLevel == "Personal_profile" || UserData.LastLevel == "InviteFriends")
        {
            SendFillDropDownRequest();
             ShowInvitedFriends();
        }
        else
        {
            // On any other entry, the requests are delayed by 0.1 seconds through Invoke, so
            // AssignDefault below runs before them.
            Invoke("SendFillDropDownRequest", .1f);
        }
        AssignDefault();


    }
    void SetMoneyTypeDropDown()
    {
        // These option texts match the literals that LandingScreenScript.GameMoneytype is compared
        // against in this class.
        List<string> DropDownValues = new List<string>() { "Virtual Money", "Real Money" };

        MoneyType.ClearOptions();
        MoneyType.AddOptions(DropDownValues);
        if (LandingScreenScript.GameMoneytype == "Virtual Money")
        {
            Debug.Log("GameMoneytype : " + LandingScreenScript.GameMoneytype);
            MoneyType.value = 0;
        }
        else
        {
            Debug.Log("GameMoneytype : " + LandingScreenScript.GameMoneytype);
            MoneyType.value = 1;
        }
    }
    void ShowInvitedFriends()
    {
        Debug.Log("ShowInvitedFriends");
        GameObject SelectedFriend = null;
        // Adds one row per selected name without removing the rows already under
        // InviteFriendsParent; the level label is always "Lv..1".
        for (int i = 0; i < UserData.NameOfSelectedFriend.Count; i++)
        {
            SelectedFriend = Instantiate(InvitedFriends);
            Debug.Log("UserData.NameOfSelectedFriend[i] :  " + i + " : " + UserData.NameOfSelectedFriend[i]);
            SelectedFriend.GetComponent<InvitedFriend>().SetInvitedFriendsValue(UserData.NameOfSelectedFriend[i], "Lv..1");
            // Passing false keeps the row's local layout values when it is parented under the
            // content object.
            SelectedFriend.transform.SetParent(InviteFriendsParent.transform, false);
        }
    }

    public void Resetvalue()
    {
        // Only the input field is restored; the tableName field changes only when
        // OnTableNameValueEntered runs.
        TableName_InputField.text = UserData.TableName;
        PotType_DropDown.value = UserData.PotTypeDropDownValue;
        // Each handler is called right after its value is set, so GameTypeId and maxPlayers follow
        // the restored indexes.
        OnPotTypeDropDownValueChange();
        TableType_DropDown.value = UserData.TableTypeDropDownValue;
        OnTableTypeDropDownValueChange();
        Debug.Log("SelectBlind_DropDown.value 11: "+ SelectBlind_DropDown.value + " , UserData.SlectBlind : "+ UserData.SlectBlind);
        // The blind is restored last and no handler is called for it here.
        SelectBlind_DropDown.value = UserData.SlectBlind;
    }
    void OnDisable()
    {

    }

    public void AssignDefault()
    {
        // int.Parse throws a FormatException if UserData.user_id is not a whole number.
        userId = int.Parse(UserData.user_id);
        tableType = "private";//"public" or "private"
       
    }

    public void SendFillDropDownRequest()
    {
        // Both requests are sent together; their responses fill the dropdowns and the table charge
        // on their own, in whatever order they arrive.
        PrivateTableConnectionResponse.instance.SendFillDropDownPrivateTableRequest();
        PrivateTableConnectionResponse.instance.GetTableChargeForPrivateTableRequest();
    }

    public void AssignValuesToPotTypeDropDown()
    {
        PotType_DropDown.ClearOptions();
        PotTypeList.Clear();
        PotTypeIdList.Clear();
        if (FillDropDownPrivateTableResponse.instance.potTypeIdList != null)
        {
            
            // The loop length comes from potTypeIdList, so potTypeList must have at least as many
            // entries.
            for (int i = 0; i < FillDropDownPrivateTableResponse.instance.potTypeIdList.Length; i++)
            {
                PotTypeList.Add(FillDropDownPrivateTableResponse.instance.potTypeList[i]);
                PotTypeIdList.Add(FillDropDownPrivateTableResponse.instance.potTypeIdList[i]);                
            }
            PotType_DropDown.AddOptions(PotTypeList);
            // Sets GameTypeId from the dropdown's current index, so the stored ID matches the
            // option that is shown.
            OnPotTypeDropDownValueChange();
        }
    }
    public void AssignValuesToTableTypeDropDown()
    {
        TableType_DropDown.ClearOptions();
        TableTypeIDValues.Clear();
        MaxPlayerList.Clear();
        TableTypeValue.Clear();
        // If the server sent no table types, the dropdown and the three lists stay empty.
        if (FillDropDownPrivateTableResponse.instance.tableTypeIdList != null)
        {
            for (int i = 0; i < FillDropDownPrivateTableResponse.instance.tableTypeIdList.Length; i++)
            {
                TableTypeIDValues.Add(FillDropDownPrivateTableResponse.instance.tableTypeIdList[i]);
                MaxPlayerList.Add(FillDropDownPrivateTableResponse.instance.maxPlayersList[i]);
                // The label shows the fixed minimum of 2 against the maximum, e.g. a maximum of
                // "6" shows "2/6".
                TableTypeValue.Add("2/" + FillDropDownPrivateTableResponse.instance.maxPlayersList[i]);
            }
            TableType_DropDown.AddOptions(TableTypeValue);
            // maxPlayers is read from TableTypeIDValues at the selected index, and minPlayers is
            // fixed at 2.
            OnTableTypeDropDownValueChange();
        }
        
    }
    public void AssignTableCharge()
    {
        // "F0" rounds to a whole number, e.g. 12.4 shows "12" and 12.6 shows "13".
        TableChargeText.text = FillDropDownPrivateTableResponse.instance.tableCharge.ToString("F0");
    }

    public void AssignValuesToBlindDropDown()
    {
        SelectBlind_DropDown.ClearOptions();
        stakeIdList.Clear();
        BigBlindList.Clear();
        SmallBlindList.Clear();
        BlindValueList.Clear();
        if (FillDropDownPrivateTableResponse.instance.stakeIdList != null)
        {
            // stakeIdList sets the count, so the big-blind, small-blind and blind-label arrays
            // must each be at least as long.
            for (int i = 0; i < FillDropDownPrivateTableResponse.instance.stakeIdList.Length; i++)
            {

                stakeIdList.Add(FillDropDownPrivateTableResponse.instance.stakeIdList[i]);
                BigBlindList.Add(FillDropDownPrivateTableResponse.instance.bigBlindList[i]);
                SmallBlindList.Add(FillDropDownPrivateTableResponse.instance.smallBlindList[i]);
                BlindValueList.Add(FillDropDownPrivateTableResponse.instance.blindsList[i]);
            }
             SelectBlind_DropDown.AddOptions(BlindValueList);
            Debug.Log("Call From Hear");
            // The dropdown index is sent, not the stake ID at that index.
            PrivateTableConnectionResponse.instance.SendGetBuyInRequest(SelectBlind_DropDown.value);
        }
    }
    public void OnBlindDropDownValueChange()
    {
        Debug.Log("Call Blind Drop Down " + SelectBlind_DropDown.value);
        PrivateTableConnectionResponse.instance.SendGetBuyInRequest(SelectBlind_DropDown.value);
    }
    void SetSliderValue(int listLength, int SelectedIndex)
    {
        // Maps an index to a slider position, e.g. 4 items and index 2 give 0.25 * 2 = 0.5.
        float step = (1 / (float)listLength);
        BuyInSlider.value = step * (SelectedIndex);
        Debug.Log("SelectedIndex : " + SelectedIndex + "listLength : " + listLength);
        // The last index is forced to 1 rather than its step value, e.g. index 3 of 4 gives 1
        // instead of 0.75.
        if (SelectedIndex >= (listLength - 1))
        {
            BuyInSlider.value = 1;
            Debug.Log("BuyInSlider.value : "+ BuyInSlider.value);
        }
        
        ChangeValueByDropDown = false;
    }

    //Called From Scene
    public void OnPotTypeDropDownValueChange()
    {
        GameTypeId = PotTypeIdList[PotType_DropDown.value];
        Debug.Log("OnPotTypeDropDownValueChange  GameTypeId "+GameTypeId);
    }
    //Called From Scene
    public void OnTableTypeDropDownValueChange()
    {
        // An index with no entry in TableTypeIDValues throws, e.g. when no table types were
        // loaded.
        maxPlayers = TableTypeIDValues[TableType_DropDown.value];
        minPlayers = 2;
        Debug.Log("OnTableTypeDropDownValueChange , maxPlayers " + maxPlayers + " , minPlayers : "+minPlayers);
    }
    //Called From Scene
    public void OnTableNameValueEntered()
    {
        tableName = TableName_InputField.text;
        Debug.Log("OnTableNameValueEntered " + tableName);
    }
    //Called From Scene
    public void OnTableIdValueEntered()
    {
        tableId = TableIdText.text;
        Debug.Log("OnTableIdValueEntered " + tableId);
    }
    public void TableIdAssign(string tableId)
    {
        // The ID is kept in UserData as well as in the label, and OnTableIdValueEntered reads it
        // back from the label.
        UserData.privateTableId = tableId;
        TableIdText.text = UserData.privateTableId;
    }
    public void AssignBuyInValueInitialy()
    {
        // Needs at least one buy-in entry, since index 0 is read without a check; the slider
        // reference resets to 0.
        BuyInBox.text = GetBuyInResponse.instance.buyIn[0];
        Curr_BuyInValue = GetBuyInResponse.instance.buyIn[0];
        LastSliderValue = 0;
        // Float division: 5 buy-ins give 1 / 4 = 0.25 per step.
        MultiPlyer = 1f / (GetBuyInResponse.instance.buyIn.Length - 1);
    }
    //Called From Scene
    public void OnCreatePrivateTable()
    {
        
        // Any money type other than "Real Money" is checked against the virtual balance. The real
        // balance may have cents; the virtual balance string must be a whole number or int.Parse throws.
        if (LandingScreenScript.GameMoneytype == "Real Money")
        {
            if (PrivateTableConnectionResponse.instance.MinRequiredBalance <= double.Parse(UserData.real_money))
            {
                PrivateTableConnectionResponse.instance.SendCreatePrivateTableRequest();
            }
            else
            {
                // The toast names "PC" for real money and "chips" for virtual money below.
                MessageManager.instance.ShowToastMessage("You need minimum " + PrivateTableConnectionResponse.instance.MinRequiredBalance + " PC to create this table");
            }
        }
        else if (PrivateTableConnectionResponse.instance.MinRequiredBalance <= int.Parse(UserData.virtual_money))
        {
            PrivateTableConnectionResponse.instance.SendCreatePrivateTableRequest();
        }
        else
        {
            MessageManager.instance.ShowToastMessage("You need minimum " + PrivateTableConnectionResponse.instance.MinRequiredBalance + " chips to create this table");
        }


    }

    /// <summary>
    /// Turns the slider position back into an index, e.g. 4 items and 0.6 give 0.6/0.25 = 2.
    /// Results are capped at listLength - 1, the last index (SetSliderValue's mapping reversed).
    /// </summary>
    int Selectedndex(int listLength)
    {
        int index = 0;
        float step = (1 / (float)listLength);
        index = (int)(BuyInSlider.value / step);
        if (index < (listLength - 1))
        {
            index = index;
        }
        else
        {
            index = listLength - 1;
        }
        return index;
    }
    //Called From Slider
    public void OnBuyInValueChanges()
    {
        // Swallows exactly one slider event while the flag is set.
        if (ChangeValueByDropDown)
        {
            ChangeValueByDropDown = false;
            return;
        }
        // The slider is mapped over the number of stakes, so its index lines up with the blind
        // dropdown's options.
        int Index = Selectedndex(stakeIdList.Count);

        Debug.Log("Call From Hearscscbfbrfbfgbf");
        Debug.Log("Index : " + Index);
        // The slider covers dropdown indexes 0 to listLength - 1. For example, 4 stakes give 0 to
        // 3.
        PrivateTableConnectionResponse.instance.SendGetBuyInRequest(Index);
        // Moves the blind dropdown to the same index, so the dropdown matches the slider.
        SelectBlind_DropDown.value = Index;
        Debug.Log("SelectBlind_DropDown : " + SelectBlind_DropDown.value + " ,  Index : " + Index);
    }
    public void FillValues(PrivateTableItemController Obj)
    {
        // Only writes the item's fields to the log; nothing on this screen is changed.
        Debug.Log("++++ tableNameList : " + Obj.tableNameList + " , minPlayersList : " + Obj.minPlayersList + " , buyInList : " + Obj.buyInList + " , maxPlayersList : " + Obj.maxPlayersList + " , bigBlindList : "
            + Obj.bigBlindList + " , smallBlindList : " + Obj.smallBlindList + " , potTypeList : " + Obj.potTypeList + " , gameDetailsIdList : " + Obj.gameDetailsIdList
            + " , totalRequestSentList : " + Obj.totalRequestSentList + " , statusList : " + Obj.statusList + " , joinPlayersList : " + Obj.joinPlayersList);
    }

    //Called From Scene
    public void OnClickInviteFriend()
    {
       
        // These four values are the ones Resetvalue reads back when the screen is shown again.
        UserData.TableName = tableName;
        UserData.PotTypeDropDownValue = PotType_DropDown.value;
        UserData.TableTypeDropDownValue = TableType_DropDown.value;
        UserData.SlectBlind = SelectBlind_DropDown.value;
        Debug.Log("SelectBlind_DropDown.value : " + SelectBlind_DropDown.value + " , UserData.SlectBlind : " + UserData.SlectBlind);
        // The current scene's name is saved before the invite scene replaces it.
        UserData.LastLevel = Application.loadedLevelName;
        SceneManager.LoadScene("InviteFriends");
    }

    //Called From Scene
    public void OnClickSelectMoneyType()
    {
        Debug.Log("MoneyType.options[MoneyType.value] : "+MoneyType.options[MoneyType.value].text);
        // Stores the selected option's text, which later decides which balance
        // OnCreatePrivateTable checks.
        LandingScreenScript.GameMoneytype = MoneyType.options[MoneyType.value].text;
    }
 
}
