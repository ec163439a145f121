using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
/// <summary>
/// Keeps the tournament item rows and can make every row's Button clickable again. Each row's
/// object must carry a Button component.
/// </summary>
public class TournamentTableListManager : MonoBehaviour
{
    public static TournamentTableListManager instance;
    public List<TournamentItemController> TournamentEntryList;
    public GameObject TournamentItemPrefab;
    public GameObject ContentParent;

    void OnEnable()
    {
        instance = this;
    }
    public void EnableAllItemButton()
    {
        for (int i = 0; i < TournamentEntryList.Count; i++)
        {
            TournamentEntryList[i].GetComponent<Button>().interactable = true;
        }
    }
}
