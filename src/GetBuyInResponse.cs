/*
 * Holds the buy-in options from the server. While enabled, each buy-in event resets the
 * create-table screen's buy-in box to the first option, without checking dbResult.
 */
using UnityEngine;

public class GetBuyInResponse : MonoBehaviour
{
    public static GetBuyInResponse instance;
    public bool dbResult;
    public string[] buyIn;
    public int[] buyInId;

    void OnEnable()
    {
        instance = this;
        PrivateTableConnectionResponse.OnGetBuyInResponseAssigned += OnValueAssign;
    }
    void OnDisable()
    {
        PrivateTableConnectionResponse.OnGetBuyInResponseAssigned -= OnValueAssign;
    }

    public void OnValueAssign()
    {
        CreatePrivateTableController.instance.AssignBuyInValueInitialy();
    }
}
