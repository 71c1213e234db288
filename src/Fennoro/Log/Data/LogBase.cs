using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataModel;
using Fennoro.Apps.DisplayLog.LogMerge;
using Fennoro.Log.Data.CustomDataSets;

namespace Fennoro.Log.Data
{
    /// <summary>
    /// A log read from its archive: where it lies, its name, its info text and its rows.
    /// </summary>
    public class LogBase : Fennoro.Log.Log, ILog, ILogDataSource
    {
        private readonly Func<ILogDataSource, ILogDataTable> _dataTableFactory;

        public LogBase() : this(source => new LogDataTable())
        {
        }

        public LogBase(Func<ILogDataSource, ILogDataTable> dataTableFactory)
        {
            _dataTableFactory = dataTableFactory;
        }

        public string FilePath { get; protected set; }

        public string Name { get; set; }

        /// <summary>
        /// The log's info text (its .nfo file), null when it has none.
        /// </summary>
        public string InfText { get; private set; }

        public IList<FloatRow> DataTable { get; protected set; }

        /// <summary>
        /// The data the user added to the log, kept beside it; null before the log is read.
        /// </summary>
        public AdditionalDataStore AdditionalData
        {
            get { return FilePath == null ? null : new AdditionalDataStore(FilePath); }
        }

        /// <summary>
        /// Reads the log archive at path: the rows of its data file (the entry named for the log
        /// type, else its first .log entry) in the definition's columns, and its info text.
        /// </summary>
        public virtual void InitLog(string path, LogTableDefinition definition, string folder, string name, string description)
        {
            CustomLogFactory.Extensions.TryGetValue(definition.LogType, out string extension);
            string data = LogArchive.ReadText(path, entry => extension != null && entry.EndsWith("." + extension, StringComparison.OrdinalIgnoreCase))
                ?? LogArchive.ReadText(path, entry => entry.EndsWith(".log", StringComparison.OrdinalIgnoreCase));
            if (data == null)
            {
                throw new InvalidDataException(string.Format("{0} holds no log data.", path));
            }
            Init(path, definition, name, LogArchive.ParseRows(data), LogArchive.ReadText(path, entry => entry.EndsWith(".nfo", StringComparison.OrdinalIgnoreCase)));
        }

        internal void Init(string path, LogTableDefinition definition, string name, IEnumerable<FloatRow> rows, string infText)
        {
            FilePath = path;
            Name = name;
            SetDefinition(definition.LogType, definition.LogTypeSpecific);
            DataTable = _dataTableFactory(this);
            foreach (FloatRow row in rows)
            {
                DataTable.Add(row);
            }
            InfText = infText;
        }
    }
}
