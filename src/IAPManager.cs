/*
 * Builds and shows an in-app chip store from parallel arrays, and starts purchases through
 * OpenIAB, keeping one live instance in a static field. GenerateStore creates one prefab entry per
 * item under the container, gives it the values at the same index from each array, and then shows
 * the panel. Purchase stores the chosen key and chip count in fields before asking OpenIAB to buy
 * that key. Store result events are subscribed while the component is enabled and removed when it
 * is disabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using OnePF;

public class IAPManager : MonoBehaviour
{
    [SerializeField]
    private GameObject buyChipsPanel;
    [SerializeField]
    private GameObject buyChipsContainer;
    [SerializeField]
    private GameObject buyChipsPrefab;
    private List<GameObject> buyChipsEntryList = new List<GameObject>();
    public static IAPManager Instance = null;
    static bool initialized = false;
    bool generated = false;
    string selectedSku = string.Empty;
    int chipsToAdd = 0;
    private  void Awake()
    {

        // A second copy destroys its own GameObject, so Instance keeps pointing at the first one.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
        }
        generated = false;
    }

    void OnEnable()
    {
        // Subscribing here pairs with the removals in OnDisable, so each enable adds the handlers
        // exactly once.
        OpenIABEventManager.queryInventorySucceededEvent += OpenIABEventManager_queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent += OpenIABEventManager_queryInventoryFailedEvent;

        OpenIABEventManager.purchaseSucceededEvent += OpenIABEventManager_purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent += OpenIABEventManager_purchaseFailedEvent;

        OpenIABEventManager.consumePurchaseSucceededEvent += OpenIABEventManager_consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent += OpenIABEventManager_consumePurchaseFailedEvent;
    }

    
    void Start()
    {
    }


    public void OpenStore()
    {
        MessageManager.instance.ShowToastMessage("Coming soon");
    }
    public void GenerateStore(int[] itemIds,string[] names, double[] amount, string[] currenciesType,int[] quantities, string[] itemsKey,int[] bonus, int[] isActive,string[] itemsType)
    {

        MapSkus();
        // The loop length comes from itemIds, so every other array passed to SetData must be at
        // least as long or indexing throws.
        for (int i = 0; i < itemIds.Length; i++)
        {
            GameObject obj = Instantiate(buyChipsPrefab);
            // Passing false for worldPositionStays keeps the prefab's local layout relative to the
            // container.
            obj.transform.SetParent(buyChipsContainer.transform, false);
            obj.transform.localScale = Vector3.one;

            obj.GetComponent<BuyChipsEntry>().SetData(itemIds[i],names[i],amount[i],currenciesType[i],
                         quantities[i],itemsKey[i],bonus[i], itemsType[i]);
            // Calling GenerateStore again adds more entries to the container and list instead of
            // replacing the existing ones.
            buyChipsEntryList.Add(obj);
        }
        generated = true;
        buyChipsPanel.SetActive(true);
    }
    void MapSkus()
    {
    }

    void SetOptionForOpenIAB()
    {
    }
    #region Purchase
    public void Purchase(string key,int totalChips)
    {
        // A second purchase call overwrites both values before any earlier result arrives.
        selectedSku = key;
        chipsToAdd = totalChips;
        // The empty second argument is the developer payload sent with the purchase.
        OpenIAB.purchaseProduct(key, string.Empty);
    }
    #endregion
    #region Operation Callback functions
    void OpenIABEventManager_consumePurchaseFailedEvent(string obj)
    {
    }
    void OpenIABEventManager_consumePurchaseSucceededEvent(Purchase obj)
    {
    }

    void OpenIABEventManager_purchaseFailedEvent(int arg1, string arg2)
    {
    }

    void OpenIABEventManager_purchaseSucceededEvent(Purchase obj)
    {
    }

    void OpenIABEventManager_queryInventoryFailedEvent(string obj)
    {
    }

    void OpenIABEventManager_queryInventorySucceededEvent(Inventory obj)
    {
    }

    #endregion
    void OnDisable()
    {
       
        // The events are static, so removing the handlers stops them from holding and calling a
        // disabled manager.
        OpenIABEventManager.queryInventorySucceededEvent -= OpenIABEventManager_queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent -= OpenIABEventManager_queryInventoryFailedEvent;

        OpenIABEventManager.purchaseSucceededEvent -= OpenIABEventManager_purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent -= OpenIABEventManager_purchaseFailedEvent;

        OpenIABEventManager.consumePurchaseSucceededEvent -= OpenIABEventManager_consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent -= OpenIABEventManager_consumePurchaseFailedEvent;
    }
}
