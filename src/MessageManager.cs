/*
 * Shows a single toast panel with the given text and hides it ShowTime seconds after the most
 * recent call.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene-wide toast: ShowToastMessage writes the text and shows ToastPanel for ShowTime seconds.
/// </summary>
public class MessageManager : MonoBehaviour
{
    public static MessageManager instance;
    public GameObject ToastPanel;
    public Text ToastText;
    public float ShowTime = 2f;

    void OnEnable()
    {
        instance = this;
    }

    public void ShowToastMessage(string message)
    {
        Debug.Log("Toast : " + message);
        ToastText.text = message;
        ToastPanel.SetActive(true);
        // Both the stop and the start use the coroutine's name, so a new toast cancels the pending
        // hide and gets its full ShowTime.
        StopCoroutine("HideToast");
        StartCoroutine("HideToast");
    }

    IEnumerator HideToast()
    {
        yield return new WaitForSeconds(ShowTime);
        ToastPanel.SetActive(false);
    }
}
