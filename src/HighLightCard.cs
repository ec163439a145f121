using UnityEngine;

/// <summary>
/// Highlight frames of one card: HighLight marks a winning card, LowHighLight the cards of the
/// player's current combination.
/// </summary>
public class HighLightCard : MonoBehaviour
{
    public GameObject HighLight;
    public GameObject LowHighLight;

    public void ShowHighLightCard()
    {
        HighLight.SetActive(true);
    }

    public void StopHighLightCard()
    {
        HighLight.SetActive(false);
    }

    public void ShowLowHighLightCard()
    {
        LowHighLight.SetActive(true);
    }

    public void StopLowHighLightCard()
    {
        LowHighLight.SetActive(false);
    }
}
