/*
 * Requests the chip packages from the server once per StoreScreen instance and passes them to
 * IAPManager.GenerateStore as parallel arrays. Only the item keys and chip totals are kept as
 * fields, at the same indices, so that a later tap on a package key can look up how many chips it
 * grants. storeGenerated becomes true only after a reply with status 1. An empty or failed reply
 * leaves it false, so the request runs again on the next enable.
 */
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// The buy-chips store: fetches the chip packages once, has IAPManager build their entries, and
/// hands a tapped package to IAPManager for purchase.
/// </summary>
public class StoreScreen : MonoBehaviour
{
    public static StoreScreen instance;

    string StoreItemsURL = "getstoreitems";
    bool storeGenerated = false;
    List<string> itemsKey = new List<string>();
    List<int> totalChips = new List<int>();

    void OnEnable()
    {
        instance = this;
        // IAPManager adds entries on every GenerateStore, so the store is built only once.
        if (!storeGenerated)
        {
            StartCoroutine(GetStoreItems());
        }
    }

    IEnumerator GetStoreItems()
    {
        WWWForm form = new WWWForm();
        form.AddField("user_id", UserData.user_id);
        Debug.Log("Sending Request for StoreItems : " + ServiceURL.BaseURL + StoreItemsURL);
        WWW storeRequest = new WWW(ServiceURL.BaseURL + StoreItemsURL, form);
        yield return storeRequest;
        Debug.Log("Response of StoreItems " + storeRequest.text);
        if (!string.IsNullOrEmpty(storeRequest.text))
        {
            JSONNode storeResponse = JSON.Parse(storeRequest.text);
            if (storeResponse["status"].AsInt == 1)
            {
                // These lists last only for this reply and are handed over as arrays, while
                // itemsKey and totalChips stay for purchases.
                List<int> itemIds = new List<int>(), quantities = new List<int>(), bonus = new List<int>(), isActive = new List<int>();
                List<string> names = new List<string>(), currenciesType = new List<string>(), itemsType = new List<string>();
                List<double> amount = new List<double>();
                // Cleared so that both lists stay aligned with this reply's items.
                itemsKey.Clear();
                totalChips.Clear();
                foreach (var item in storeResponse["items"].AsArray.Childs)
                {
                    itemIds.Add(item["item_id"].AsInt);
                    names.Add(item["name"].Value);
                    // Amount is read as a float and widened to double.
                    amount.Add(item["amount"].AsFloat);
                    currenciesType.Add(item["currency_type"].Value);
                    quantities.Add(item["quantity"].AsInt);
                    itemsKey.Add(item["item_key"].Value);
                    bonus.Add(item["bonus"].AsInt);
                    isActive.Add(item["is_active"].AsInt);
                    itemsType.Add(item["item_type"].Value);
                    // A package gives its quantity plus its bonus.
                    totalChips.Add(item["quantity"].AsInt + item["bonus"].AsInt);
                }
                storeGenerated = true;
                IAPManager.Instance.GenerateStore(itemIds.ToArray(), names.ToArray(), amount.ToArray(), currenciesType.ToArray(),
                    quantities.ToArray(), itemsKey.ToArray(), bonus.ToArray(), isActive.ToArray(), itemsType.ToArray());
            }
            else
            {
                Debug.Log("Getting error in StoreItems :::: " + storeResponse["msg"].Value);
            }
        }
    }

    public void OnClickItemToPurchase(string itemKey)
    {
        // The key's position in itemsKey is also its position in totalChips, because both are
        // filled together in the same loop.
        int index = itemsKey.IndexOf(itemKey);
        Debug.Log("OnClickItemToPurchase itemKey : " + itemKey + " , chips : " + totalChips[index]);
        IAPManager.Instance.Purchase(itemKey, totalChips[index]);
    }
}
