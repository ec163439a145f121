using UnityEngine;

/// <summary>
/// Subscribes to the stakes event while enabled, but its handler is empty, so the event does
/// nothing here.
/// </summary>
public class GetStakesResponse : MonoBehaviour 
{
    public static GetStakesResponse instance;

    void OnEnable()
    {
        instance = this;
        PrivateTableConnectionResponse.OnGetStakesResponseAssigned += OnValueAssign;
    }
    void OnDisable()
    {
        PrivateTableConnectionResponse.OnGetStakesResponseAssigned -= OnValueAssign;
    }

    void OnValueAssign()
    {

    }
}
