namespace Fennoro.Apps.DisplayLog.LogMerge
{
    /// <summary>
    /// How two logs are merged: log 1 above the cutoff and log 2 below it (composite), or log 2
    /// after log 1, shifted down by log 1's depth (appended).
    /// </summary>
    public enum LogMergeType
    {
        Composite,
        Appended,
    }
}
