using System.Collections;
using UnityEngine;

/// <summary>
/// A copy of the table's card back dealt to a seat: it flies to TargetTrans over Duration and is
/// destroyed there, where SeatInfo shows the seat's own card.
/// </summary>
public class CardAnimation : MonoBehaviour
{
    public GameObject TargetTrans;
    public float Duration = 0.1f;

    public void AnimateCards()
    {
        StartCoroutine("MoveCard");
    }

    IEnumerator MoveCard()
    {
        Vector3 start = transform.position;
        float t = 0;
        while (t < Duration)
        {
            t += Time.deltaTime;
            transform.position = Vector3.Lerp(start, TargetTrans.transform.position, t / Duration);
            yield return null;
        }
        transform.position = TargetTrans.transform.position;
        Destroy(gameObject);
    }
}
