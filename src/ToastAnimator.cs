using System.Collections;
using UnityEngine;

/// <summary>
/// A toast that shows itself for ShowTime seconds and hides again.
/// </summary>
public class ToastAnimator : MonoBehaviour
{
    public float ShowTime = 2f;

    public void ShowToastAnimation()
    {
        gameObject.SetActive(true);
        StopCoroutine("HideToast");
        StartCoroutine("HideToast");
    }

    IEnumerator HideToast()
    {
        yield return new WaitForSeconds(ShowTime);
        gameObject.SetActive(false);
    }
}
