using UnityEngine;

/// <summary>
/// Closes its popup. The hide is done at once, so a popup that its owner shows again right after
/// (the buy-in popup asked for again as the player joins with low funds) stays shown. The last
/// enabled one is the shared instance.
/// </summary>
public class PopUpAnimationScript : MonoBehaviour
{
    public static PopUpAnimationScript instance;

    void OnEnable()
    {
        instance = this;
    }

    public void HidePopUpAnimation()
    {
        gameObject.SetActive(false);
    }
}
