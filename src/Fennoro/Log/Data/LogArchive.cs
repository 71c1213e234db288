using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Ionic.Zip;

namespace Fennoro.Log.Data
{
    /// <summary>
    /// Reads a log as it lies on disk: a zip archive of flat text files (the info text, one data
    /// file, dissipation tests, response files and images).
    /// </summary>
    public static class LogArchive
    {
        public static IList<string> EntryNames(string path)
        {
            using (ZipFile zip = ZipFile.Read(path))
            {
                return zip.Entries.Select(e => e.FileName).ToList();
            }
        }

        /// <summary>
        /// The text of the first entry whose name fits, or null when none does.
        /// </summary>
        public static string ReadText(string path, Func<string, bool> nameFits)
        {
            using (ZipFile zip = ZipFile.Read(path))
            {
                ZipEntry entry = zip.Entries.FirstOrDefault(e => nameFits(e.FileName));
                if (entry == null)
                {
                    return null;
                }
                using (var stream = new MemoryStream())
                {
                    entry.Extract(stream);
                    stream.Position = 0;
                    return new StreamReader(stream).ReadToEnd();
                }
            }
        }

        /// <summary>
        /// The data rows of a text: one row a line, the values separated by white space and
        /// written in the invariant culture (NaN allowed); blank lines are skipped.
        /// </summary>
        public static List<FloatRow> ParseRows(string text)
        {
            return SplitLines(text).Where(line => line.Trim().Length > 0).Select(ParseRow).ToList();
        }

        public static FloatRow ParseRow(string line)
        {
            return new FloatRow(line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                .Select(value => float.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture)));
        }

        public static string[] SplitLines(string text)
        {
            return text.Replace("\r\n", "\n").Split('\n');
        }
    }
}
