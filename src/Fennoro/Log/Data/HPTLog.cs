using System;
using System.Globalization;
using System.IO;
using System.Linq;
using DataModel;

namespace Fennoro.Log.Data
{
    /// <summary>
    /// A log with hydraulic profiling: besides its rows it holds its response file (.dsp.rsp) and
    /// its dissipation tests (.dsp).
    /// </summary>
    public class HPTLog : LogBase
    {
        public HPTLog(Func<ILogDataSource, ILogDataTable> dataTableFactory) : base(dataTableFactory)
        {
        }

        /// <summary>
        /// The text of the response file, null when the log has none.
        /// </summary>
        public string RspText { get; private set; }

        /// <summary>
        /// The dissipation tests, null when the log has none.
        /// </summary>
        public IDissipationLog DissipationLog { get; private set; }

        public override void InitLog(string path, LogTableDefinition definition, string folder, string name, string description)
        {
            base.InitLog(path, definition, folder, name, description);
            RspText = LogArchive.ReadText(path, entry => entry.EndsWith(".dsp.rsp", StringComparison.OrdinalIgnoreCase));
            string dissipation = LogArchive.ReadText(path, entry => entry.EndsWith(".dsp", StringComparison.OrdinalIgnoreCase));
            DissipationLog = dissipation == null ? null : Data.DissipationLog.Parse(dissipation);
        }

        /// <summary>
        /// Takes a response file the user chose: gives its text, or null when it holds no reading.
        /// </summary>
        public string ReadRspFile(string path)
        {
            string text = File.ReadAllText(path);
            if (!IsResponse(text))
            {
                return null;
            }
            RspText = text;
            return text;
        }

        /// <summary>
        /// A response file holds rows of time and pressure; its first row is the reading at the
        /// surface.
        /// </summary>
        public static bool IsResponse(string text)
        {
            string first = LogArchive.SplitLines(text).FirstOrDefault(line => line.Trim().Length > 0);
            return first != null && first.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                .Count(value => float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _)) >= 2;
        }
    }
}
