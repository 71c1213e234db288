using System.Collections.Generic;
using DataModel;

namespace Fennoro.Log.Data
{
    /// <summary>
    /// The rows of a log, in file order.
    /// </summary>
    public class LogDataTable : List<FloatRow>, ILogDataTable
    {
    }
}
