using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Reachability check: asks the web service's base address. Any HTTP answer, even an error page,
/// means the network is there; no answer at all means it is not.
/// </summary>
public class InternetConnection : MonoBehaviour
{
    public static InternetConnection Instance;

    void OnEnable()
    {
        Instance = this;
    }

    public void CheckAvailability(Action<bool> done)
    {
        StartCoroutine(Check(done));
    }

    IEnumerator Check(Action<bool> done)
    {
        WWW www = new WWW(ServiceURL.BaseURL);
        yield return www;
        bool available = www.error == null || (www.responseHeaders != null && www.responseHeaders.Count > 0);
        Debug.Log("Internet available : " + available + " " + www.error);
        done(available);
    }
}
