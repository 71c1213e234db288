using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Fennoro.Log.Data
{
    /// <summary>
    /// The column layout of a kind of log: the one table of columns, by log type, that the log
    /// files are read and written with.
    /// </summary>
    public class LogTypeSpecific
    {
        private static readonly Dictionary<LogType, LogTypeSpecific> ByType = new Dictionary<LogType, LogTypeSpecific>
        {
            { LogType.EC, new LogTypeSpecific(ColumnType.Depth, ColumnType.cdepth, ColumnType.RCOND) },
            { LogType.Mip, new LogTypeSpecific(ColumnType.Depth, ColumnType.cdepth, ColumnType.RCOND, ColumnType.Detector1, ColumnType.Detector2, ColumnType.Detector3, ColumnType.Detector4) },
            { LogType.Hpt, new LogTypeSpecific(ColumnType.Depth, ColumnType.cdepth, ColumnType.zLogHPT, ColumnType.Pressure, ColumnType.Flow) },
            { LogType.MipHpt, new LogTypeSpecific(ColumnType.Depth, ColumnType.cdepth, ColumnType.RCOND, ColumnType.Detector1, ColumnType.Detector2, ColumnType.Detector3, ColumnType.Detector4, ColumnType.zLogHPT, ColumnType.Pressure, ColumnType.Flow) },
            { LogType.OpticalEC, new LogTypeSpecific(ColumnType.Depth, ColumnType.cdepth, ColumnType.RCOND, ColumnType.Fluorescence) },
            { LogType.Oip, new LogTypeSpecific(ColumnType.Depth, ColumnType.cdepth, ColumnType.Fluorescence) },
            { LogType.OipHpt, new LogTypeSpecific(ColumnType.Depth, ColumnType.cdepth, ColumnType.RCOND, ColumnType.Fluorescence, ColumnType.zLogHPT, ColumnType.Pressure, ColumnType.Flow) },
            { LogType.FFDHpt, new LogTypeSpecific(ColumnType.Depth, ColumnType.cdepth, ColumnType.Fluorescence, ColumnType.zLogHPT, ColumnType.Pressure, ColumnType.Flow) },
        };

        /// <summary>
        /// The columns of a dissipation test file (.dsp).
        /// </summary>
        public static readonly LogTypeSpecific Dissipation = new LogTypeSpecific(ColumnType.Dissipation_Time_Index, ColumnType.Depth, ColumnType.cdepth, ColumnType.Pressure);

        public LogTypeSpecific(params ColumnType[] columnTypes)
        {
            ColumnTypes = new ReadOnlyCollection<ColumnType>(columnTypes);
        }

        public static LogTypeSpecific For(LogType logType)
        {
            return ByType[logType];
        }

        public IList<ColumnType> ColumnTypes { get; }

        /// <summary>
        /// Where the EC (RCOND) column stands, -1 without one.
        /// </summary>
        public int ECIndex
        {
            get { return ColumnTypes.IndexOf(ColumnType.RCOND); }
        }
    }
}
