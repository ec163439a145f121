using Sfs2X;

/// <summary>
/// The SmartFox connection shared across scenes. A scene that finds it initialized logs in on it
/// instead of connecting again; it is set to null when the connection is dropped.
/// </summary>
public static class SmartFoxConnection
{
    public static SmartFox Connection { get; set; }

    public static bool IsInitialized
    {
        get { return Connection != null; }
    }
}
