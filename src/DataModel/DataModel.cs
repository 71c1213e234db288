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
    /// A series of values that graphs show: the values of one column.
    /// </summary>
    public interface ISeriesData
    {
        ColumnType ColumnType { get; }
    }

    public class SeriesData : ISeriesData
    {
        public SeriesData(ColumnType columnType)
        {
            ColumnType = columnType;
        }

        public ColumnType ColumnType { get; }
    }

    /// <summary>
    /// What the graphs share: the value types they can show.
    /// </summary>
    public interface IGraphData
    {
        IList<ISeriesData> ValueTypes { get; }

        void AddValueType(ISeriesData valueType);
    }

    public class GraphData : IGraphData, LogModel.ILogService
    {
        public IList<ISeriesData> ValueTypes { get; } = new List<ISeriesData>();

        public void AddValueType(ISeriesData valueType)
        {
            ValueTypes.Add(valueType);
        }
    }
}
