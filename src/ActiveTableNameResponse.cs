using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the tables the player is active on, as the ActiveTableName reply gives them, and shows
/// them in ActiveTablesPopUp when dbResult is "true".
/// </summary>
public class ActiveTableNameResponse : MonoBehaviour
{
    public static ActiveTableNameResponse instance;
    public string ActiveTables;
    public string ActiveTablesMessage;
    public string DbResult;
    public GameObject ActiveTablesPopUp;
    public Text ActiveTablesMessageText;
    public Text ActiveTablesText;

    void OnEnable()
    {
        try
        {
            instance = this;
            ConnectionAndResponseScript.OnAtiveTableNameAssigned += OnValuesAssigned;
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    void OnDisable()
    {
        ConnectionAndResponseScript.OnAtiveTableNameAssigned -= OnValuesAssigned;
    }

    public void OnValuesAssigned()
    {
        Debug.Log("ActiveTables : " + ActiveTables + " ActiveTablesMessage : " + ActiveTablesMessage + " DbResult : " + DbResult);
        if (DbResult == "true")
        {
            ActiveTablesMessageText.text = ActiveTablesMessage;
            ActiveTablesText.text = ActiveTables;
            ActiveTablesPopUp.SetActive(true);
        }
    }

    //Called From Scene
    public void OnClickOk()
    {
        ActiveTablesPopUp.SetActive(false);
    }
}
