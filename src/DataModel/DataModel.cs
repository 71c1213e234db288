using System.Collections.Generic;
using Fennoro.Log.Data;

namespace DataModel
{
    /// <summary>
    /// A log, or a graph standing for one.
    /// </summary>
    public interface ILog
    {
    }

    /// <summary>
    /// Something a data table is made for: a log.
    /// </summary>
    public interface ILogDataSource
    {
    }

    /// <summary>
    /// The rows of a log.
    /// </summary>
    public interface ILogDataTable : IList<FloatRow>
    {
    }

    /// <summary>
    /// A series of values that graphs show.
    /// </summary>
    public interface ISeriesData
    {
    }

    /// <summary>
    /// What the graphs share.
    /// </summary>
    public interface IGraphData
    {
    }

    public class GraphData : IGraphData
    {
    }
}
