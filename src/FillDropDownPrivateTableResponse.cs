using UnityEngine;

/// <summary>
/// Holds the create-table dropdown data. While enabled it listens for the connection's
/// fill-dropdown event and then loads all three dropdowns on the create-table screen.
/// </summary>
public class FillDropDownPrivateTableResponse : MonoBehaviour
{
    public static FillDropDownPrivateTableResponse instance;

    /// <summary>
    /// Index-aligned arrays: each ID list matches its label list by position, e.g. potTypeIdList[i]
    /// with potTypeList[i].
    /// </summary>
    public int[] buyInIdList;
    public string[] buyInList;
    public bool dbResult;
    public string[] maxPlayersList;
    public int[] stakeIdList;
    public int[] potTypeIdList;
    public string[] bigBlindList;
    public string[] blindsList;
    public string[] smallBlindList;
    public string[] potTypeList;
    public string errorMessage;
    public int[] tableTypeIdList;
    public int ID;
    public string TableID;
    public double tableCharge;

    void OnEnable()
    {
        instance = this;
        // Subscribing here and unsubscribing in OnDisable ties the handler to the enabled state,
        // so a disabled object gets no events.
        PrivateTableConnectionResponse.OnFillDropDownPrivateTableResponseAssigned += OnValueAssign;
    }
    void OnDisable()
    {
        PrivateTableConnectionResponse.OnFillDropDownPrivateTableResponseAssigned -= OnValueAssign;
    }

    public void OnValueAssign()
    {
        // On a failed result the dropdowns keep their old options. Pot types and table types are
        // filled before blinds.
        if (dbResult)
        {
            CreatePrivateTableController.instance.AssignValuesToPotTypeDropDown();
            CreatePrivateTableController.instance.AssignValuesToTableTypeDropDown();
            // Blinds are filled last, and filling them also sends the first buy-in request.
            CreatePrivateTableController.instance.AssignValuesToBlindDropDown();
        }
    }
}
