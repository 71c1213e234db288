namespace MultiLogSettings
{
    /// <summary>
    /// Settings of a multi-log view.
    /// </summary>
    public class MultiLogViewSettings
    {
    }
}
