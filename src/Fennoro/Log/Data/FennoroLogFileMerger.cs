using System.Globalization;
using System.IO;

namespace Fennoro.Log.Data
{
    public static class FennoroLogFileMerger
    {
        /// <summary>
        /// Writes the writer's rows from firstRow on to output, one line a row, each value right
        /// aligned in 11 characters with at least one space before it, in the invariant culture.
        /// </summary>
        public static void Merge(FileWriterBase writer, TextWriter output, int firstRow)
        {
            var rows = writer.IOutputLog.DataTable;
            for (int i = firstRow; i < rows.Count; i++)
            {
                foreach (float value in rows[i])
                {
                    output.Write(string.Format(CultureInfo.InvariantCulture, " {0,10}", value));
                }
                output.WriteLine();
            }
        }
    }
}
