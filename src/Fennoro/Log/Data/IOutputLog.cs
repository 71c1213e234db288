using System.Collections.Generic;

namespace Fennoro.Log.Data
{
    /// <summary>
    /// Rows to be written to a log file.
    /// </summary>
    public interface IOutputLog
    {
        IList<FloatRow> DataTable { get; }
    }
}
