// Stands in for the UniClipboard plug-in (the device clipboard): a clipboard for this process.
public static class UniClipboard
{
    static string text = "";

    public static void SetText(string str)
    {
        text = str;
    }

    public static string GetText()
    {
        return text;
    }
}
