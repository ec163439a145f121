/*
 * Rebuilds the request rows from parallel arrays. It keeps each row's GameObject and request id in
 * two lists at the same positions, so an answer can find and remove its row. Each row's buttons
 * hold the request id, not a position, because the positions shift as rows are removed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The pending friend request popup: one row per request, made from RequestItemPrefab (child 0 a
/// Text for the name, child 1 the accept Button, child 2 the reject Button) under ContentParent.
/// An answer goes to the loaded scene's connection (1 = accept, 2 = reject) and removes the row;
/// the popup closes with the last row.
/// </summary>
public class PendingFriendRequestHandler : MonoBehaviour
{
    public GameObject RequestItemPrefab;
    public GameObject ContentParent;

    private List<int> RequestIds = new List<int>();
    private List<GameObject> RequestItems = new List<GameObject>();

    /// <summary>
    /// userIds is not read here, and userNames must be at least as long as requestIds.
    /// </summary>
    public void AssignReuestInfo(int[] requestIds, int[] userIds, string[] userNames)
    {
        for (int i = 0; i < RequestItems.Count; i++)
        {
            Destroy(RequestItems[i]);
        }
        RequestItems.Clear();
        RequestIds.Clear();
        for (int i = 0; i < requestIds.Length; i++)
        {
            // A copy made inside the loop so each closure keeps its own id.
            int requestId = requestIds[i];
            GameObject item = Instantiate(RequestItemPrefab);
            // The row is activated because the prefab may be kept inactive as a template.
            item.SetActive(true);
            item.transform.SetParent(ContentParent.transform, false);
            item.name = "RequestItem" + (i + 1);
            item.transform.GetChild(0).GetComponent<Text>().text = userNames[i];
            item.transform.GetChild(1).GetComponent<Button>().onClick.AddListener(() => AcceptRequest(requestId));
            item.transform.GetChild(2).GetComponent<Button>().onClick.AddListener(() => RejectRequest(requestId));
            RequestItems.Add(item);
            RequestIds.Add(requestId);
        }
        Debug.Log("Pending friend requests : " + RequestIds.Count);
    }

    public void AcceptRequest(int requestId)
    {
        AnswerRequest(requestId, 1);
    }

    public void RejectRequest(int requestId)
    {
        AnswerRequest(requestId, 2);
    }

    void AnswerRequest(int requestId, int requestStatus)
    {
        // The position is looked up at answer time because earlier removals shift it. An id that
        // is already gone, such as from a second tap, is ignored, and with duplicate ids the first
        // match is used.
        int index = RequestIds.IndexOf(requestId);
        if (index < 0)
        {
            return;
        }
        Debug.Log("AcceptOrRejectRequest " + requestId + " : " + requestStatus + " in " + Application.loadedLevelName);
        // The answer goes through whichever connection object the loaded scene has, and any scene
        // not named here falls back to InputFieldsValue.
        switch (Application.loadedLevelName)
        {
            case "TexasHoldEm":
                ConnectionAndResponseScript.instance.AcceptOrRejectRequest(requestId, requestStatus);
                break;
            case "LandingScreen":
                HoldEmTableConnectionResponse.instance.AcceptOrRejectRequest(requestId, requestStatus);
                break;
            default:
                InputFieldsValue.instance.AcceptOrRejectRequest(requestId, requestStatus);
                break;
        }
        Destroy(RequestItems[index]);
        RequestItems.RemoveAt(index);
        RequestIds.RemoveAt(index);
        if (RequestIds.Count == 0)
        {
            gameObject.SetActive(false);
        }
    }
}
