/*
 * Drives the raise pop-up, where a slider, an input field and preset buttons all set RaiseAmount
 * between limits from TurnStatusResponse. The minimum is MinRaiseValue and the maximum is
 * RaiseValue. Each enable loads those limits, resets the slider to zero so the amount starts at
 * the minimum, and fills the pot, half-pot and all-in labels. Slider moves compute the amount
 * proportionally in CalculateAmount, while preset buttons move the slider and then parse the
 * amount from their own label. The static instance refers to the most recently enabled pop-up.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class RaisePopUpHandler : MonoBehaviour
{
    public static RaisePopUpHandler instance;

    #region UI References
    [Header("UI References")]
    public InputField RaiseAmount_InputField;
    public Slider       RaiseScrollBar;
    public Image       ScrollFill_Image;
    public Text        MaxAmountText;
    public Text        MinAmountText;
    #endregion

    #region private Variables
    [Header("RaisePopUp private Variables")]
    private double     MaxAmount;
    private double     MinAmount;
    private double     UserAmount;

    private bool       doChange;
    private float      LastScrollValue;
    #endregion

    #region Public Variables
    [Header("RaisePopUp public Variables")]
    public double      RaiseAmount;
    #endregion

    public GameObject IstButton;
    public GameObject IIndButton;
    public GameObject IIIrdButton;
    public GameObject IVthButton;

    public GameObject potButton;
    public GameObject halfPotButton;
    public GameObject allInButton;

    #region UNITY CALLBACK METHODS
    
    void OnEnable()
    {
        try
        {
            instance = this;
            AssignPopUpValues();
            RaiseScrollBar.value = 0;
            LastScrollValue = RaiseScrollBar.value;
            // Called directly so the fill and field reflect the minimum even if setting the slider
            // raised no change event.
            OnScrollValueChange();
            // MaxAmount is truncated to an int, so the all-in label drops any fraction.
            AssignNewButtonValue((int)MaxAmount);
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    void AssignNewButtonValue(int maxValue)
    {
        // The pot label shows the pot rounded by F0, and the half-pot label shows half of it; a
        // pot of 300 gives 300 and 150. These texts are parsed back as amounts when clicked.
        double potAmount = UpdateAmountOfUserResponse.instance.PotAmount;
        potButton.transform.GetChild(0).GetComponent<Text>().text       = (potAmount).ToString("F0");
        halfPotButton.transform.GetChild(0).GetComponent<Text>().text   = (potAmount / 2).ToString ("F0");
        allInButton.transform.GetChild(0).GetComponent<Text>().text     = (maxValue).ToString("F0");

    }
    void AssignButtonValue(int value)
    {
        IstButton.transform.GetChild(0).GetComponent<Text>().text = (value / 4).ToString();
        IIndButton.transform.GetChild(0).GetComponent<Text>().text = (value / 2).ToString();
        IIIrdButton.transform.GetChild(0).GetComponent<Text>().text = ((value * 3) / 4).ToString();
        IVthButton.transform.GetChild(0).GetComponent<Text>().text = (value).ToString();
    }

    public void OnScrollValueChange()
    {
        try
        {
            ScrollFill_Image.fillAmount = RaiseScrollBar.value;
            CalculateAmount();
            // Written after CalculateAmount so the field shows the updated amount rather than the
            // previous one.
            RaiseAmount_InputField.text = RaiseAmount.ToString();
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    public void OnClickHalfPotBtn()
    {
        // The slider position is half the pot as a share of the maximum: a pot of 400 with a max
        // of 1000 gives 0.2. The amount is then taken from the label, which replaces whatever the
        // slider move produced.
        RaiseScrollBar.value = (float)(UpdateAmountOfUserResponse.instance.PotAmount / MaxAmount) * 0.5f;
        SetAmountValueOnBtnClick(halfPotButton.transform.GetChild(0).GetComponent<Text>().text);
    }

    public void OnClickFullPotBtn()
    {
        RaiseScrollBar.value = (float)(UpdateAmountOfUserResponse.instance.PotAmount / MaxAmount);
        SetAmountValueOnBtnClick(potButton.transform.GetChild(0).GetComponent<Text>().text);
    }

    public void OnClickAllInBtn()
    {
        RaiseScrollBar.value = 1;
        SetAmountValueOnBtnClick(allInButton.transform.GetChild(0).GetComponent<Text>().text);
    }

    public void OnClickFirstRiseBtn()
    {
        // Quarter presets fix the slider at 0.25, 0.5, 0.75 or 1 but take the amount from their
        // own label, so the two can disagree.
        RaiseScrollBar.value = 0.25f;
        SetAmountValueOnBtnClick(IstButton.transform.GetChild(0).GetComponent<Text>().text);
    }

    public void OnClickIIndRiseBtn()
    {
        RaiseScrollBar.value = 0.5f;
        SetAmountValueOnBtnClick(IIndButton.transform.GetChild(0).GetComponent<Text>().text);
    }

    public void OnClickIIIrdRiseBtn()
    {
        RaiseScrollBar.value = 0.75f;
        SetAmountValueOnBtnClick(IIIrdButton.transform.GetChild(0).GetComponent<Text>().text);
    }

    public void OnClickIVthRiseBtn()
    {
        RaiseScrollBar.value = 1;
        SetAmountValueOnBtnClick(IVthButton.transform.GetChild(0).GetComponent<Text>().text);
    }

    /// <summary>
    /// Labels must be whole numbers, kept within the min and max (a pot above the max gives the
    /// max). If parsing fails, the error is logged and the earlier amount and field text stay.
    /// </summary>
    void SetAmountValueOnBtnClick(string riseAmt)
    {
        try
        {
            RaiseAmount = Math.Min(Math.Max(int.Parse(riseAmt), MinAmount), MaxAmount);
            // The fill follows the slider value that the calling click handler just set.
            ScrollFill_Image.fillAmount = RaiseScrollBar.value;
            RaiseAmount_InputField.text = RaiseAmount.ToString();
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }

    }

    /// <summary>
    /// Exactly 0 or 1 snaps to min or max. Otherwise the amount is min + range × slider value,
    /// truncated. For example, with min 50 and max 450, 0.25 gives 150. A set doChange skips a
    /// single step.
    /// </summary>
    void CalculateAmount()
    {
        try
        {
            if (RaiseScrollBar.value == 0)
            {
                RaiseAmount = MinAmount;
            }
            else if (RaiseScrollBar.value == 1)
            {
                RaiseAmount = MaxAmount;
            }
            else if (doChange == false)
            {
                RaiseAmount = (int)(MinAmount + (MaxAmount - MinAmount) * RaiseScrollBar.value);
            }
            else
            {
                doChange = false;
            }
            LastScrollValue = RaiseScrollBar.value;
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
            // If TurnStatusResponse is unavailable, the exception is logged and the previous
            // limits, labels and amount stay unchanged.
            MaxAmount = TurnStatusResponse.instance.RaiseValue;
            MinAmount = TurnStatusResponse.instance.MinRaiseValue;
            Debug.Log("____Raise Amount : " + TurnStatusResponse.instance.RaiseValue);
            Debug.Log("_____MinRaiseValue Amount : " + TurnStatusResponse.instance.MinRaiseValue);
            //==========================UI Values=============
            MaxAmountText.text = (MaxAmount).ToString();
            MinAmountText.text = (MinAmount).ToString();
            // Starting from the minimum means a reopened pop-up does not carry over the last
            // raise.
            RaiseAmount = MinAmount;
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    #endregion

}
