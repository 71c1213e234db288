using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Ionic.Zip;

namespace DisplayLog.Tests
{
    /// <summary>
    /// Writes log files as the program reads them: a log archive of flat text entries, rows of
    /// invariant-culture numbers.
    /// </summary>
    internal static class LogFiles
    {
        public static string Archive(string path, IDictionary<string, string> entries)
        {
            using (var zip = new ZipFile())
            {
                foreach (var entry in entries)
                {
                    zip.AddEntry(entry.Key, entry.Value);
                }
                zip.Save(path);
            }
            return path;
        }

        public static string Rows(IEnumerable<float[]> rows)
        {
            return string.Join("\n", rows.Select(row => string.Join(" ", row.Select(v => v.ToString("R", CultureInfo.InvariantCulture)))));
        }

        /// <summary>
        /// A row of an Hpt log: depth, metric depth, HPT depth, pressure, flow.
        /// </summary>
        public static float[] Hpt(float depth, float pressure, float flow = 1f)
        {
            return new[] { depth, depth * 0.3048f, depth - 0.5f, pressure, flow };
        }

        /// <summary>
        /// A row of a dissipation test: time index, depth, metric depth, pressure.
        /// </summary>
        public static float[] Dissipation(float time, float depth, float pressure)
        {
            return new[] { time, depth, depth * 0.3048f, pressure };
        }

        public static string Entries(string path)
        {
            using (ZipFile zip = ZipFile.Read(path))
            {
                return string.Join(" ", zip.EntryFileNames.OrderBy(n => n));
            }
        }

        public static string Text(string path, string entry)
        {
            using (ZipFile zip = ZipFile.Read(path))
            using (var stream = new MemoryStream())
            {
                zip[entry].Extract(stream);
                stream.Position = 0;
                return new StreamReader(stream).ReadToEnd();
            }
        }
    }
}
