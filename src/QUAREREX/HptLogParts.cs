using DataModel;
using Fennoro.Log.Data;

namespace QUAREREX
{
    /// <summary>
    /// A MIP/HPT or OIP/HPT log, or the graph of one (DataModel.ILog).
    /// </summary>
    public interface IHptLog : ILog
    {
    }

    /// <summary>
    /// The table definition of a MIP/HPT or OIP/HPT log (DataModel.LogTableDefinition).
    /// </summary>
    public class HptLogDefinition : LogTableDefinition
    {
        public HptLogDefinition(LogType logType) : base(logType)
        {
        }
    }

    /// <summary>
    /// Reads a log's files.
    /// </summary>
    public class HptLogReader
    {
    }

    /// <summary>
    /// Writes a log's files.
    /// </summary>
    public class HptLogWriter
    {
    }
}
