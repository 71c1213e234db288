namespace MultiLogViews
{
    public interface GIEAFBIIGMPOFFBHKLKDOLDCOLFAMHOOCBFO
    {
    }

    /// <summary>
    /// Presents the adding of logs to a multi-log view.
    /// </summary>
    public class AddLogsPresenter
    {
    }
}
