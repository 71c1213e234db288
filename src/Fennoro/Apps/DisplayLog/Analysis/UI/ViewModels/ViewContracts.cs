namespace Fennoro.Apps.DisplayLog.Analysis.UI.ViewModels
{
    public interface IView
    {
    }

    public interface IStackedGraphView
    {
    }

    public interface IViewCommand
    {
    }

    /// <summary>
    /// What a graph callback is told about the graph it came from.
    /// </summary>
    public class GraphContext
    {
    }

    /// <summary>
    /// One entry of a graph's context menu.
    /// </summary>
    public class MenuItemOption
    {
    }
}
