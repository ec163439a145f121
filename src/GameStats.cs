/*
 * Rebuilds a per-player bet list and pot totals from PlayerBetResponse and
 * UpdateAmountOfUserResponse each time the panel is enabled. If there are no player names, the
 * existing list is left as it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameStats : MonoBehaviour
{    

    #region INSPECTOR VARIABLES
    [SerializeField] private GameObject potComissionEntry;
    [SerializeField] private Transform listContainer;
    [SerializeField] private GameObject playerEntry;
    [SerializeField] private Text totalPotText;
    #endregion

    #region UNITY CALLBACK METHODS
    private void OnEnable()
    {
        GenerateGameStats();
    }
    #endregion

    #region PRIVATE METHODS
    private void GenerateGameStats()
    {
        if (PlayerBetResponse.instance.PlayersName != null && PlayerBetResponse.instance.PlayersName.Length > 0)
        {
            // The last three children are kept as fixed rows, and all earlier ones are treated as
            // old entries. Destroy is deferred to the end of the frame, so the child count and
            // indices stay stable during this loop.
            int oldEntryCount = listContainer.childCount - 3;
            for (int i = 0; i < oldEntryCount; i++)
            {
                Debug.Log(listContainer.GetChild(i).gameObject.name);
                Destroy(listContainer.GetChild(i).gameObject);
            }

            Debug.Log("Count : " + listContainer.childCount);
            // Walking backwards and moving each entry to first sibling leaves the entries in array
            // order, so names A, B, C end up as A, B, C at the top. Empty names are skipped, and
            // PlayerBets is read at the same index.
            for (int i = PlayerBetResponse.instance.PlayersName.Length - 1; i >= 0; i--)
            {
                if (string.IsNullOrEmpty(PlayerBetResponse.instance.PlayersName[i]))
                {
                    continue;
                }
                GameObject entry = Instantiate(playerEntry);
                entry.SetActive(true);
                entry.transform.SetParent(listContainer, false);
                entry.transform.SetAsFirstSibling();
                entry.transform.GetChild(0).GetComponent<Text>().text = PlayerBetResponse.instance.PlayersName[i];
                entry.transform.GetChild(1).GetComponent<Text>().text = PlayerBetResponse.instance.PlayerBets[i].ToString();
            }

            potComissionEntry.transform.GetChild(0).GetComponent<Text>().text = "Pot Comission (" + UpdateAmountOfUserResponse.instance.PotComissionPercent.ToString("F0") + "%)";
            potComissionEntry.transform.GetChild(1).GetComponent<Text>().text = "-" + UpdateAmountOfUserResponse.instance.DetectedAmount.ToString("F0");
            totalPotText.text = UpdateAmountOfUserResponse.instance.PotAmount.ToString();
        }
    }
    #endregion
}
