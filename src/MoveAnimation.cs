using System.Collections;
using UnityEngine;

/// <summary>
/// Moves its GameObject towards TargetPos over Duration seconds of game time. Animate moves a seat
/// (local position) and leaves it there. AnimateCoin flies a coin (world position), then hides it
/// and puts it back where it started, ready for the next bet. DisablePopUpAnimation is run by the
/// popup's owner: the popup slides to TargetPos, is hidden and gets its place back.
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
    private int popUpGeneration;
    private bool popUpHomeKnown;
    private Vector3 popUpHome;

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

    // Each call to DisablePopUpAnimation makes the hides begun before it stale, so the call that
    // TableManager.ShowMessagePopUp passes to StopCoroutine really stops a running hide.
    public IEnumerator DisablePopUpAnimation()
    {
        popUpGeneration++;
        return HidePopUp(popUpGeneration);
    }

    IEnumerator HidePopUp(int generation)
    {
        if (!popUpHomeKnown)
        {
            popUpHomeKnown = true;
            popUpHome = transform.localPosition;
        }
        float t = 0;
        while (true)
        {
            if (generation != popUpGeneration)
            {
                transform.localPosition = popUpHome;
                yield break;
            }
            if (t >= Duration)
            {
                break;
            }
            t += Time.deltaTime;
            transform.localPosition = Vector3.Lerp(popUpHome, TargetPos, t / Duration);
            yield return null;
        }
        gameObject.SetActive(false);
        transform.localPosition = popUpHome;
    }
}
