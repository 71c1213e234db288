namespace GraphModel
{
    /// <summary>
    /// Something a graph shows.
    /// </summary>
    public interface IGraphContent
    {
    }

    /// <summary>
    /// A view of a graph.
    /// </summary>
    public interface IGraphView
    {
    }
}
