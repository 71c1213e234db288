using System;
using System.Collections.Generic;
using Fennoro.Log.Data;

namespace Fennoro.Log
{
    /// <summary>
    /// Builds the rows of a new log, scan line by scan line, in the column layout it is given.
    /// </summary>
    public class LogFactory : IOutputLog
    {
        /// <summary>
        /// Makes logs of the kind this one builds.
        /// </summary>
        protected readonly Func<LogArgs, Log> Factory;

        public LogFactory(Func<LogArgs, Log> factory)
        {
            Factory = factory;
            DataTable = new List<FloatRow>();
        }

        public LogTypeSpecific LogTypeSpecific { get; private set; }

        public IList<FloatRow> DataTable { get; }

        public void SetLogs(LogTypeSpecific logTypeSpecific)
        {
            LogTypeSpecific = logTypeSpecific;
        }

        public void AddScanLine(List<float> readings)
        {
            DataTable.Add(new FloatRow(readings));
        }
    }
}
