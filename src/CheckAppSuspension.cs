using System;
using UnityEngine;

/// <summary>
/// Placed in the scenes: when the app is suspended it raises ForceLogout, so the table logs out
/// and goes back to the splash screen.
/// </summary>
public class CheckAppSuspension : MonoBehaviour
{
    public static event Action ForceLogout;

    void OnApplicationPause(bool pauseStatus)
    {
        Debug.Log("OnApplicationPause : " + pauseStatus);
        if (pauseStatus && ForceLogout != null)
        {
            ForceLogout();
        }
    }
}
