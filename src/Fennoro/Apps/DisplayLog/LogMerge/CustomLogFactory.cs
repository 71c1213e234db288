/*
 * Builds a log from a base log's type-specific settings plus rows of float readings, passing each
 * row to the inherited scan-line method, and maps log types to file-name suffixes.
 */
using Fennoro.Log.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fennoro.Apps.DisplayLog.LogMerge
{
    internal class CustomLogFactory : Fennoro.Log.LogFactory
    {
        /// <summary>
        /// Looking up a log type missing from this table with the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        internal static readonly Dictionary<Fennoro.Log.Data.LogType, string> Extensions = new Dictionary<Log.Data.LogType, string>()
        {
            { Fennoro.Log.Data.LogType.EC, "ec.log" },
            { Fennoro.Log.Data.LogType.Mip, "mip.log" },
            { Fennoro.Log.Data.LogType.Hpt, "hpt.log" },
            { Fennoro.Log.Data.LogType.MipHpt, "miphpt.log" },
            { Fennoro.Log.Data.LogType.OpticalEC, "ecopt.log" },
            { Fennoro.Log.Data.LogType.Oip, "oip.log" },
            { Fennoro.Log.Data.LogType.OipHpt, "oiphpt.log" }
        };

        public CustomLogFactory(
            Func<Fennoro.Log.LogArgs, Fennoro.Log.Log> factory,
            Fennoro.Log.LogArgs baseLog,
            IEnumerable<IEnumerable<float>> data)
            : base (factory)
        {
            // A null base log skips both setup and the data rows, leaving only the factory given
            // to the base.
            if (baseLog == null)
            {
                return;
            }
            // Settings are applied before any scan lines are added.
            SetLogs(baseLog.LogTypeSpecific);
            foreach (var readings in data)
            {
                // Each row becomes one scan line; empty data adds none.
                AddScanLine(readings.ToList());
            }
        }
    }
}
