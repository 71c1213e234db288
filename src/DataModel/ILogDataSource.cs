using System.Collections.Generic;
using Fennoro.Log.Data;

namespace DataModel
{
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
}
