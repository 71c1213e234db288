using System;
using System.Collections.Generic;
using DataModel;
using Fennoro.Log.Data;

namespace LogFramework
{
    /// <summary>
    /// A log whose rows the log itself works out, with the project header it was recorded for.
    /// </summary>
    public abstract class LogTable : LogBase, LogHeader.IProjectHeader
    {
        protected LogTable(Func<ILogDataSource, ILogDataTable> dataTableFactory, LogProperties properties) : base(dataTableFactory)
        {
            Properties = properties;
            DataTable = dataTableFactory(this);
            ConvertedData = new ScanLines(DataTable);
        }

        protected LogProperties Properties { get; }

        /// <summary>
        /// Adds the log's rows, each as the list of its values.
        /// </summary>
        protected ScanLines ConvertedData { get; }

        public abstract string Client { get; }
        public abstract string Company { get; }
        public abstract string Location { get; }
        public abstract string Operator { get; }
        public abstract string ProjectID { get; }
        public abstract DateTime Date { get; }

        public abstract void InitLog(string filepath, LogFileSource fileSource, string serverFilename, string matrix, string logType);

        protected void SetFileSource(LogFileSource fileSource)
        {
            FilePath = fileSource.FilePath;
        }
    }

    /// <summary>
    /// Settings of a log.
    /// </summary>
    public class LogProperties
    {
    }

    /// <summary>
    /// Where a log was read from.
    /// </summary>
    public class LogFileSource
    {
        public LogFileSource(string filePath)
        {
            FilePath = filePath;
        }

        public string FilePath { get; }
    }

    /// <summary>
    /// Adds rows to a data table from lists of values.
    /// </summary>
    public class ScanLines
    {
        private readonly IList<FloatRow> table;

        public ScanLines(IList<FloatRow> table)
        {
            this.table = table;
        }

        public void Add(List<float> values)
        {
            table.Add(new FloatRow(values));
        }
    }
}
