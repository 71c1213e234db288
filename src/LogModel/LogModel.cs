using DataModel;

namespace LogModel
{
    /// <summary>
    /// A log (DataModel.ILog).
    /// </summary>
    public interface IBaseLog : ILog
    {
    }

    /// <summary>
    /// A log a graph is made for (DataModel.ILogDataSource).
    /// </summary>
    public interface IGraphLog : ILogDataSource
    {
    }

    /// <summary>
    /// What the graphs share (DataModel.IGraphData).
    /// </summary>
    public interface ILogService : IGraphData
    {
    }
}
