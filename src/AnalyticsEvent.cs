/// <summary>
/// The game's analytics events, forwarded to GoogleAnalyticsV4.
/// </summary>
public class AnalyticsEvent
{
    public static void LogItemClickEvent(string item)
    {
        // Sends category "Item Click" with the item as action, an empty label and value 0.
        GoogleAnalyticsV4.instance.LogEvent("Item Click", item, "", 0);
    }

    public static void LogItemSuccessEvent(string item)
    {
        GoogleAnalyticsV4.instance.LogEvent("Item Success", item, "", 0);
    }

    public static void LogUnlockItemClickEvent(string key, string way)
    {
        // The way goes into the label slot, so events for one key can be split by way.
        GoogleAnalyticsV4.instance.LogEvent("Unlock Item Click", key, way, 0);
    }

    public static void LogUnlockItemSuccessEvent(string key, string way)
    {
        GoogleAnalyticsV4.instance.LogEvent("Unlock Item Success", key, way, 0);
    }

    public static void CheckLogEvent(bool use, System.Action action)
    {
        // The action runs only when use is true, so the caller's flag decides whether anything is
        // logged.
        if (use)
        {
            action();
        }
    }
}
