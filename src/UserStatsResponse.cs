/*
 * Holds per-user statistics, such as games played, blind positions and wins with or without
 * showdown, as string arrays set through the public properties. Other scripts read them from the
 * static instance. The OnUserStatsAssigned event handler only logs that new values have arrived,
 * so nothing is redrawn here.
 */
using UnityEngine;

public class UserStatsResponse : MonoBehaviour
{
    public static UserStatsResponse instance;
    private string[] userNames;
    private string[] smallBlindInfo;
    private string[] gamesWonAfterShowdownInfo;
    private string[] gamesWonWithoutShowdownInfo;
    private string[] otherPositionInfo;
    private string[] bigBlindInfo;
    private string[] gamesPlayedInfo;

    private void OnEnable()
    {
        try
        {
            instance = this;
            // The handler is attached while enabled and removed in OnDisable, so only an active
            // instance reacts to the event.
            ConnectionAndResponseScript.OnUserStatsAssigned += OnValuesAssigned;
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }
    }

    private void OnDisable()
    {
        ConnectionAndResponseScript.OnUserStatsAssigned -= OnValuesAssigned;
    }

    public string[] UserNames
    {
        get
        {
            return userNames;
        }
        set
        {
            userNames = value;
        }
    }

    public string[] SmallBlindInfo
    {
        get
        {
            return smallBlindInfo;
        }
        set
        {
            smallBlindInfo = value;
        }
    }

    public string[] GamesWonAfterShowdownInfo
    {
        get
        {
            return gamesWonAfterShowdownInfo;
        }
        set
        {
            gamesWonAfterShowdownInfo = value;
        }
    }

    public string[] GamesWonWithoutShowdownInfo
    {
        get
        {
            return gamesWonWithoutShowdownInfo;
        }
        set
        {
            gamesWonWithoutShowdownInfo = value;
        }
    }

    public string[] OtherPositionInfo
    {
        get
        {
            return otherPositionInfo;
        }
        set
        {
            otherPositionInfo = value;
        }
    }

    public string[] BigBlindInfo
    {
        get
        {
            return bigBlindInfo;
        }
        set
        {
            bigBlindInfo = value;
        }
    }

    public string[] GamesPlayedInfo
    {
        get
        {
            return gamesPlayedInfo;
        }
        set
        {
            gamesPlayedInfo = value;
        }
    }

    /// <summary>
    /// Only logs. Consumers must read the arrays themselves after the event, and all the arrays are
    /// null until first assigned.
    /// </summary>
    public void OnValuesAssigned()
    {
        Debug.Log("UserStats Assigned Successfully");
    }
}
