using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DataModel;
using Fennoro.Apps.DisplayLog.LogMerge;

namespace Fennoro.Log.Data
{
    /// <summary>
    /// Opens log files: log archives, by the type their data file is named for or by a given
    /// type, and LAS 2.0 files.
    /// </summary>
    public class LogCreator
    {
        private readonly LogTypeList _logTypes;
        private readonly Func<LogTableDefinition, LogBase> _logFactory;
        private readonly Func<HPTLog> _hptLogFactory;

        public LogCreator(LogTypeList logTypes, Func<LogTableDefinition, LogBase> logFactory, Func<HPTLog> hptLogFactory)
        {
            _logTypes = logTypes;
            _logFactory = logFactory;
            _hptLogFactory = hptLogFactory;
        }

        /// <summary>
        /// The log archive at path, typed by the name of its data file; null when no entry is
        /// named for a known type.
        /// </summary>
        public LogBase GetJobLog(string path)
        {
            LogType? logType = DataFileType(path);
            return logType == null ? null : GetJobLog(path, logType.Value);
        }

        /// <summary>
        /// The log archive at path, read as a log of the given type.
        /// </summary>
        public LogBase GetJobLog(string path, LogType logType)
        {
            return Load(_logFactory(Definition(logType)), path, logType);
        }

        /// <summary>
        /// Whether the archive's data file is named for a log with hydraulic profiling.
        /// </summary>
        public bool IsValidHPTFilename(string path)
        {
            LogType? logType = DataFileType(path);
            return logType != null && CustomLogFactory.Extensions[logType.Value].EndsWith("hpt.log", StringComparison.Ordinal);
        }

        /// <summary>
        /// The log archive at path with its response file and dissipation tests; null when no
        /// entry is named for a known type.
        /// </summary>
        public LogBase GetHptLog(string path)
        {
            LogType? logType = DataFileType(path);
            return logType == null ? null : Load(_hptLogFactory(), path, logType.Value);
        }

        private LogTableDefinition Definition(LogType logType)
        {
            return _logTypes.Types.First(type => type.LogType == logType);
        }

        private LogBase Load(LogBase log, string path, LogType logType)
        {
            log.InitLog(path, Definition(logType), Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path), null);
            return log;
        }

        private static LogType? DataFileType(string path)
        {
            IList<string> entries = LogArchive.EntryNames(path);
            foreach (KeyValuePair<LogType, string> type in CustomLogFactory.Extensions)
            {
                if (entries.Any(entry => entry.EndsWith("." + type.Value, StringComparison.OrdinalIgnoreCase)))
                {
                    return type.Key;
                }
            }
            return null;
        }

        /// <summary>
        /// A LAS 2.0 file: its curves (~C) name the columns, the log type is the one with those
        /// columns, and its rows (~A) are the data, the NULL value read as NaN. Null when the
        /// curves are not the columns of a log type.
        /// </summary>
        public LogBase GetLasLog(string path)
        {
            var curves = new List<ColumnType>();
            var rows = new List<FloatRow>();
            float nullValue = float.NaN;
            string section = "";
            foreach (string line in File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                if (line.StartsWith("~"))
                {
                    section = line.Substring(1, 1).ToUpperInvariant();
                }
                else if (section == "A")
                {
                    FloatRow row = LogArchive.ParseRow(line);
                    rows.Add(new FloatRow(row.Select(value => value == nullValue ? float.NaN : value)));
                }
                else if (section == "W" || section == "C")
                {
                    // MNEM.UNIT  VALUE : DESCRIPTION
                    string mnemonic = line.Substring(0, line.IndexOf('.')).Trim();
                    string afterUnit = line.Substring(line.IndexOf('.') + 1);
                    afterUnit = afterUnit.Substring(Math.Max(0, afterUnit.IndexOf(' ')));
                    string value = afterUnit.Substring(0, afterUnit.LastIndexOf(':')).Trim();
                    if (section == "W" && mnemonic.Equals("NULL", StringComparison.OrdinalIgnoreCase))
                    {
                        nullValue = float.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
                    }
                    else if (section == "C")
                    {
                        if (!Enum.TryParse(mnemonic, true, out ColumnType column) || !Enum.IsDefined(typeof(ColumnType), column))
                        {
                            return null;
                        }
                        curves.Add(column);
                    }
                }
            }

            LogTableDefinition definition = _logTypes.Types.FirstOrDefault(type => type.LogTypeSpecific.ColumnTypes.SequenceEqual(curves));
            if (definition == null)
            {
                return null;
            }
            LogBase log = _logFactory(definition);
            log.Init(path, definition, Path.GetFileNameWithoutExtension(path), rows, null);
            return log;
        }
    }
}
