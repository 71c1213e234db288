using DataModel;
using Fennoro.Log.Data;

namespace Fennoro.Log.Model
{
    /// <summary>
    /// A log as an element of a graph (DataModel.ILog).
    /// </summary>
    public interface ILogElement : ILog
    {
    }

    /// <summary>
    /// A single log shown in a graph of its own.
    /// </summary>
    public class CLog : LogBase, ILogElement
    {
        public CLog(System.Func<ILogDataSource, ILogDataTable> dataTableFactory) : base(dataTableFactory)
        {
        }
    }
}
