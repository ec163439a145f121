using Sfs2X.Entities.Data;
using UnityEngine;

/// <summary>
/// Logs each table reply: its command and a dump of its data.
/// </summary>
public static class CustomLogger
{
    public static void DumpDetails(string cmd, SFSObject data)
    {
        Debug.Log("Response of " + cmd + " " + data.GetDump());
    }
}
