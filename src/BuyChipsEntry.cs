/*
 * Shows one chip pack in the store. SetData stores the pack's identifiers and fills the quantity,
 * bonus and price texts. BuyItem passes the stored item key to StoreScreen's purchase handler, so
 * SetData must run before it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyChipsEntry : MonoBehaviour
{

    [SerializeField]
    GameObject bonusImg;
    [SerializeField]
    Text chipsAmountText;
	[SerializeField]
	Text bonusChipsAmountText;
	[SerializeField]
	Text priceText;
	int itemId;
    int quantity;
	int bonus;
	string itemName;
	string currencyType;
	string itemKey;
	string itemType;

	public void SetData(int itemId, string itemName, double amount, string currencyType, int quantity,string itemKey,int bonus,string itemType)
	{
        this.quantity = quantity;
		this.itemId = itemId;
		this.bonus = bonus;
		this.itemName = itemName;
		this.currencyType = currencyType;
		this.itemKey = itemKey;
		this.itemType = itemType;
        chipsAmountText.text = "+"+quantity;
        // A zero bonus hides the bonus badge and clears its text, so an entry that is filled again
        // does not keep an earlier bonus.
        if (bonus != 0)
        {
            bonusImg.SetActive(true);
            bonusChipsAmountText.text = "+" + bonus;
        }
        else 
        {
            bonusImg.SetActive(false);
            bonusChipsAmountText.text = string.Empty;
        }
        // F2 always gives two decimals, so an amount of 4.5 shows as "$4.50".
        priceText.text = "$" + amount.ToString("F2");
    }

    /// <summary>
    /// Scales by the largest unit strictly exceeded: 2500 gives "2.5K" and 1500000 gives "1.5M",
    /// while exactly 1000 stays "1000" because the tests use &gt;.
    /// </summary>
    string GetShortenedAmount(int amount)
    {
		string amountText = amount.ToString();

		if (amount > 1000000000)
		{
			amountText = (amount / 1000000000.0f).ToString("F1") + "B";
		}
		else if (amount > 1000000)
        {
            amountText = (amount / 1000000.0f).ToString("F1") + "M";
        }
        else if (amount > 1000)
        {
            amountText = (amount / 1000.0f).ToString("F1") + "K";
        }
        return amountText;
    }

	public void BuyItem()
	{
		StoreScreen.instance.OnClickItemToPurchase(itemKey);
	}

}
