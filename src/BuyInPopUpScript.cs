/*
 * Runs the buy-in pop-up, where a slider and an input field both set BuyInAmount between limits
 * read from GetBalanceResponses. On enable it loads the limits, the user balance and the game
 * name, resets the slider to zero and refreshes the texts. Moving the slider computes the amount
 * proportionally. Typing a value clamps it and moves the slider to match, guarding that slider
 * update with doChange. The Done button sends the truncated amount with the seat number as a join
 * request.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class BuyInPopUpScript : MonoBehaviour
{

    
    #region UI References
    [Header("UI References")]
    public Text        HeaderText;
    public InputField BuyInAmount_InputField;
    public Slider       BuyInScrollBar;
    public Image       ScrollFill_Image;

    public Text        PlayMoneyChipsText;
    public Text        BuyInScrollValueText;
    public Text        MaxAmountText;
    public Text        MinAmountText;
    public Text BuyInTimerText;
    #endregion

    #region private Variables
    [Header("BuyInPopUp private Variables")]
    private double     MaxAmount;
    private double     MinAmount;
    private double     UserAmount;

    private bool       doChange;
    private float      LastScrollValue;
    #endregion

    #region Public Variables
    [Header("BuyInPopUp public Variables")]
    public double      BuyInAmount;
    #endregion

  
    void OnEnable()
    {
        AssignPopUpValues();
        BuyInScrollBar.value = 0;
        LastScrollValue = BuyInScrollBar.value;
        OnScrollValueChange();
    }

    public void OnMinButtonClick()
    {
        BuyInAmount = MinAmount;
        // Only the amount and the slider are set here; the field and scroll texts are written by
        // OnScrollValueChange.
        BuyInScrollBar.value = 0;
    }

    public void OnMaxButtonClick()
    {
        BuyInAmount = MaxAmount;
        BuyInScrollBar.value = 1;
    }
    public void OnDoneButtonClick()
    {
        try
        {
            // Seat buttons are hidden before the request is sent, and an exception from either
            // call is only logged. The cast truncates, so 1500.9 is sent as 1500.
            TableManager.instance.InactiveAllSeatMeButton();
            ConnectionAndResponseScript.instance.SendJoinInRequest((int)BuyInAmount, TableManager.instance.MySeatNumber);
            
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
    } 

    public void OnScrollValueChange()
    {
        try
        {
            ScrollFill_Image.fillAmount = BuyInScrollBar.value;
            CalculateBuyInAmount();

            // Both texts are written after CalculateBuyInAmount so they show the new amount.
            BuyInAmount_InputField.text = BuyInAmount.ToString();
            BuyInScrollValueText.text = BuyInAmount.ToString();
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    public void SetBuyInValue(int amt)
    {
        // Writes only the field text; BuyInAmount itself is left unchanged here.
        BuyInAmount_InputField.text = amt.ToString();
    }

    /// <summary>
    /// Exactly 0 or 1 snaps to a limit. Otherwise the amount is min + range × slider value,
    /// truncated. A set doChange skips one step and clears itself.
    /// </summary>
    void CalculateBuyInAmount()
    {
        try
        {
            if (BuyInScrollBar.value == 0)
            {
                BuyInAmount = MinAmount;
            }
            else if (BuyInScrollBar.value == 1)
            {
                BuyInAmount = MaxAmount;
            }
            else if (doChange == false)
            {
                BuyInAmount = (int)(MinAmount + (MaxAmount - MinAmount) * BuyInScrollBar.value);
            }
            else
            {
                doChange = false;
            }
            LastScrollValue = BuyInScrollBar.value;
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    public void OnInputFieldValueChanged()
    {
        try
        {
            // Empty or non-integer text makes int.Parse throw, so nothing changes and the message
            // is logged. For an in-range middle value the slider is placed at (typed − min) /
            // range: with a min of 100 and a max of 1100, typing 600 gives 0.5.
            if (int.Parse(BuyInAmount_InputField.text) >= MinAmount && int.Parse(BuyInAmount_InputField.text) <= MaxAmount)
            {
                BuyInAmount = int.Parse(BuyInAmount_InputField.text);
                // If min equals max, any in-range value equals the max and ends here, so the
                // division below never meets a zero range.
                if (BuyInAmount == MaxAmount)
                {
                    BuyInScrollBar.value = 1;
                }
                else if (BuyInAmount == MinAmount)
                {
                    BuyInScrollBar.value = 0;
                }
                else
                {
                    // Makes the slider update that follows skip the step, so the typed amount is
                    // not altered; an unchanged slider sends no update, so the flag is cleared.
                    doChange = true;
                    BuyInScrollBar.value = (float)(float.Parse(BuyInAmount_InputField.text) - MinAmount) / (float)(MaxAmount - MinAmount);
                    doChange = false;
                }
                LastScrollValue = BuyInScrollBar.value;
            }
            else if (int.Parse(BuyInAmount_InputField.text) < MinAmount)
            {
                // Out-of-range input is replaced by the nearest limit. BuyInAmount is not assigned
                // in these branches, only the text and the slider.
                BuyInAmount_InputField.text = MinAmount.ToString();
                BuyInScrollBar.value = 0;
            }

            else if (int.Parse(BuyInAmount_InputField.text) > MaxAmount)
            {
                BuyInAmount_InputField.text = MaxAmount.ToString();
                BuyInScrollBar.value = 1;
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }

    }

    public void AssignPopUpValues()
    {
        try
        {
            HeaderText.text = InfoResponses.instance.GameName;
            // Limits and balance come from GetBalanceResponses and the header from InfoResponses.
            // On an exception the earlier values stay and only the message is logged.
            MaxAmount = GetBalanceResponses.instance.MaxAmount;
            MinAmount = GetBalanceResponses.instance.MinAmount;
            UserAmount = GetBalanceResponses.instance.UserAmount;
            
            //==========================UI Values=============
            PlayMoneyChipsText.text = UserAmount.ToString();
            MaxAmountText.text = MaxAmount.ToString();
            MinAmountText.text = MinAmount.ToString();
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }
}
