/*
 * Holds a seat's pot coin and label, and starts that coin's flight to the center pot.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeatPotInfo : MonoBehaviour {

	public GameObject PotCoin;
	public Text PotAmountText;
	public GameObject CoinToMoveToCenterPot;

	public void MoveCoinToCenterPot()
	{
		CoinToMoveToCenterPot.SetActive (true);
		CoinToMoveToCenterPot.GetComponent<MoveAnimation> ().AnimateCoin ();
	}
}
