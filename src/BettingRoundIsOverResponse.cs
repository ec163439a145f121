/*
 * Reacts to the betting-round-over event of ConnectionAndResponseScript. It sets a static flag,
 * closes betting pop-ups and stops progress bars, then starts coroutines that clear coin pots and
 * bet status. The handler is added on enable and removed on disable, so only an enabled instance
 * responds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class BettingRoundIsOverResponse : MonoBehaviour 
{
	
	public static BettingRoundIsOverResponse instance;
	private int[] playersID;
	private bool betsArePlacedByAllPlayers;
	private int[] playerBets;
	/// <summary>
	/// Static, so the flag is shared by all code; it stays true until ResetBettingRound clears it.
	/// </summary>
	public static bool isBettingRoundOver;
	
	#region UNITY CALLBACK METHODS
	void OnEnable()
	{
		try
		{
			instance = this;
			ConnectionAndResponseScript.OnBettingRoundIsOverResponse+= OnValuesAssigned;
		}
		catch (Exception ex)
		{
			Debug.Log(ex.Message);
		}
	}
	
	void  OnDisable()
	{
		ConnectionAndResponseScript.OnBettingRoundIsOverResponse-= OnValuesAssigned;
	}
	#endregion

	#region PUBLIC METHODS
	public int[] PlayersID
	{
	    get { return playersID; }
	    set { playersID = value; }
	}

	public bool BetsArePlacedByAllPlayers
	{
	    get { return betsArePlacedByAllPlayers; }
	    set { betsArePlacedByAllPlayers = value; }
	}

	public int[] PlayerBets
	{
	    get { return playerBets; }
	    set { playerBets = value; }
	}


	public void ResetBettingRound()
	{
	    isBettingRoundOver = false;
	}
	#endregion

	public void OnValuesAssigned()
	{
		isBettingRoundOver = true;
        BettingOptionsManager.instance.DisableAllBettingPopUps();
		TableManager.instance.StopAllProgressBar();
		TurnStatusResponse.instance.ResetLAstPlayerName();
		// Both coroutines run on this component, so they stop if its GameObject is deactivated or
		// destroyed.
		StartCoroutine(TableManager.instance.DisableAllCoinPots());
		StartCoroutine(TableManager.instance.HideAllPlayerBetStatus());
	}

}
