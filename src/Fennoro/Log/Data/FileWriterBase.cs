using System.IO;

namespace Fennoro.Log.Data
{
    /// <summary>
    /// A log file being written: the rows to write and where they go.
    /// </summary>
    public class FileWriterBase
    {
        public IOutputLog IOutputLog { get; set; }

        public TextWriter Writer { get; set; }
    }
}
