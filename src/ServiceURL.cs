/// <summary>
/// The web service's addresses. BaseURL (read from settings.json, ends with "/") has a service name
/// appended by the callers; PlayerDetails and GetFooterValue are full addresses built from it.
/// </summary>
public static class ServiceURL
{
    public static string BaseURL = ServerData.Settings["WebServiceURL"].Value;

    // Appended to BaseURL by the callers.
    public static string MasterData = "getmasterdata";

    public static string PlayerDetails
    {
        get { return BaseURL + "userdetail"; }
    }

    public static string GetFooterValue
    {
        get { return BaseURL + "getfootervalue"; }
    }
}
