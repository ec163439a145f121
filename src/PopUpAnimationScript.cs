using System.Collections;
using UnityEngine;

/// <summary>
/// Closes its popup with a short shrink: over Duration the popup scales down, then it is hidden and
/// gets its size back for the next time it opens. The last enabled one is the shared instance.
/// </summary>
public class PopUpAnimationScript : MonoBehaviour
{
    public static PopUpAnimationScript instance;
    public float Duration = 0.2f;

    private Vector3 startScale;
    private bool hiding;

    void OnEnable()
    {
        instance = this;
    }

    void OnDisable()
    {
        // Hidden by someone else during the shrink: the size is restored all the same.
        if (hiding)
        {
            hiding = false;
            transform.localScale = startScale;
        }
    }

    public void HidePopUpAnimation()
    {
        if (!gameObject.activeInHierarchy)
        {
            gameObject.SetActive(false);
            return;
        }
        if (!hiding)
        {
            hiding = true;
            startScale = transform.localScale;
            StartCoroutine("HidePopUp");
        }
    }

    IEnumerator HidePopUp()
    {
        float t = 0;
        while (t < Duration)
        {
            t += Time.deltaTime;
            transform.localScale = Vector3.Lerp(startScale, Vector3.zero, t / Duration);
            yield return null;
        }
        hiding = false;
        transform.localScale = startScale;
        gameObject.SetActive(false);
    }
}
