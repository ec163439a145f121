using System.Collections;
using UnityEngine;

/// <summary>
/// Moves its GameObject towards TargetPos over Duration seconds of game time. Animate moves a seat
/// (local position) and leaves it there. AnimateCoin flies a coin (world position), then hides it
/// and puts it back where it started, ready for the next bet. DisablePopUpAnimation is run by the
/// popup's owner and hides the popup.
/// </summary>
public class MoveAnimation : MonoBehaviour
{
    public Vector3 TargetPos;
    // TableManager waits this long for a bet coin to land before showing the seat pot.
    public float Duration = 0.25f;
    // A seat coin's start point; the winning coins fly to it.
    public GameObject RefStartPos;

    private Vector3 coinStartPos;
    private bool coinMoving;

    public void Animate()
    {
        if (!gameObject.activeInHierarchy)
        {
            transform.localPosition = TargetPos;
            return;
        }
        StopCoroutine("MoveToTarget");
        StartCoroutine("MoveToTarget");
    }

    IEnumerator MoveToTarget()
    {
        Vector3 start = transform.localPosition;
        float t = 0;
        while (t < Duration)
        {
            t += Time.deltaTime;
            transform.localPosition = Vector3.Lerp(start, TargetPos, t / Duration);
            yield return null;
        }
        transform.localPosition = TargetPos;
    }

    public void AnimateCoin()
    {
        // A coin still in flight (or stopped by a hidden parent) starts again from its start point.
        if (coinMoving)
        {
            StopCoroutine("MoveCoin");
            transform.position = coinStartPos;
        }
        coinStartPos = transform.position;
        coinMoving = true;
        StartCoroutine("MoveCoin");
    }

    IEnumerator MoveCoin()
    {
        float t = 0;
        while (t < Duration)
        {
            t += Time.deltaTime;
            transform.position = Vector3.Lerp(coinStartPos, TargetPos, t / Duration);
            yield return null;
        }
        Debug.Log("Coin reached " + TargetPos);
        coinMoving = false;
        transform.position = coinStartPos;
        gameObject.SetActive(false);
    }

    // The popup's owner starts this to hide it. The hide is done at once, so a popup that its owner shows
    // again right after (the next turn's popups) stays shown. The body runs only once started: the call
    // that TableManager.ShowMessagePopUp hands to StopCoroutine hides nothing.
    public IEnumerator DisablePopUpAnimation()
    {
        gameObject.SetActive(false);
        yield break;
    }
}
